/*
 * Holds per-project settings, where an unset import directory falls back to the user's Documents
 * folder.
 */
using System;

namespace Common
{
    public class ProjectSettings
    {
        public ProjectSettings()
        {
            // A new Setting holds null, so GetImportDirectory returns the Documents path until Set
            // is called.
            this.ImportDirectory = new Setting();
        }

        public Setting ImportDirectory { get; private set; }

        public static string GetImportDirectory(ProjectSettings settings)
        {
            string directory = settings.ImportDirectory.Get();
            // Null and empty are treated alike: either gives the MyDocuments folder path.
            return String.IsNullOrEmpty(directory) ? Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) : directory;
        }

        public class Setting
        {
            private string value;

            public string Get()
            {
                return this.value;
            }

            public void Set(string value)
            {
                this.value = value;
            }
        }
    }
}
