/*
 * Holds a person's name, email, age and birth date in settable properties.
 */
using System;

namespace DataImportExport
{
    public class User
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public int Age { get; set; }
        public DateTime BirthDate { get; set; }
    }
}
