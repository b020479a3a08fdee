namespace Common
{
    /// <summary>
    /// What the user may do; everything is allowed unless the program says otherwise
    /// </summary>
    public class Permission
    {
        public static readonly Permission ChangeImportSettings = new Permission();

        public Permission()
        {
            this.Allow = true;
        }

        public bool Allow { get; set; }
    }
}
