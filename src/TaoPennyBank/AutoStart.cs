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
                RegistryKey software = hklm.CreateSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run");
                System.Console.WriteLine(software.GetValue(name));
                if (Started == true)
                {
                    try
                    {
                        software.SetValue(name, path);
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
                        if (software.GetValue(name) != null)
                        {
                            software.DeleteValue(name);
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
