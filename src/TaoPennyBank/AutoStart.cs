/*
 * Adds or removes a named value under the local machine's Run registry key, which Windows reads to
 * launch programs at logon, depending on the flag passed in.
 */
using System;
using Microsoft.Win32;
using System.IO;

namespace TaoPennyBank
{
    class AutoStart
    {
        public static void RunWhenStart(bool Started, string name, string path)
        {
                RegistryKey hklm = Registry.LocalMachine;
                // CreateSubKey opens the Run key for writing, creating it first if it is absent.
                RegistryKey runKey = hklm.CreateSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run");
                System.Console.WriteLine(runKey.GetValue(name));
                if (Started == true)
                {
                    try
                    {
                        // The value name labels the entry and its data is the program path; any
                        // exception is caught and discarded, so the caller gets no failure signal.
                        runKey.SetValue(name, path);
                        hklm.Close();
                    }
                    catch (Exception)
                    {
                    }
                }
                else
                {
                    try
                    {
                        // The existence check guards DeleteValue, which throws when the named
                        // value is missing.
                        if (runKey.GetValue(name) != null)
                        {
                            runKey.DeleteValue(name);
                            hklm.Close();
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
        }
    }
}
