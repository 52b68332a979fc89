// Stand-in for Org.Mentalis.Utilities.FileAssociation, which registers a file type with the shell.
// Create writes the association into the registry's classes root (Mono keeps a registry of its
// own); a registry that can't be written leaves the program running as before.
using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace Org.Mentalis.Utilities
{
    public class FileAssociation
    {
        public string Extension;
        public string ProperName;
        public string FullName;
        public string IconPath;
        public int IconIndex;
        readonly Dictionary<string, string> commands = new Dictionary<string, string>();

        public void AddCommand(string verb, string command)
        {
            commands[verb] = command;
        }

        public void Create()
        {
            try
            {
                using (RegistryKey ext = Registry.ClassesRoot.CreateSubKey("." + Extension))
                    ext.SetValue("", ProperName);
                using (RegistryKey type = Registry.ClassesRoot.CreateSubKey(ProperName))
                {
                    type.SetValue("", FullName);
                    using (RegistryKey icon = type.CreateSubKey("DefaultIcon"))
                        icon.SetValue("", IconPath + "," + IconIndex);
                    foreach (KeyValuePair<string, string> c in commands)
                        using (RegistryKey cmd = type.CreateSubKey("Shell\\" + c.Key + "\\Command"))
                            cmd.SetValue("", c.Value);
                }
            }
            catch (Exception) { }
        }
    }
}
