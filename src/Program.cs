/*
 * Starts the program in one of two modes. With any argument on the command line, control passes to
 * CmdLineManager, which either finds a known option and runs it or leads to the help text. In that
 * mode the exit code reports success as 0 and failure as 1. With no argument, the console is
 * hidden and the window application runs, and any exception escaping it is appended to a log file
 * next to the executable. A static constructor hooks assembly resolution before Main runs, so a
 * missing referenced assembly in command-line mode ends the process with a console message; the
 * GUI path unhooks this handler first.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Windows.Forms;
using Common;
using Common.Communication;
using BELBERIA.CmdLine;

namespace BELBERIA
{
    static class Program
    {
        /// <summary>
        /// Shared lock objects for other code to synchronize on; nothing in this file takes them.
        /// </summary>
        public static Object mutexLock = new Object();
        public static Object mutexLockSmbus = new Object();

        [DllImport("user32.dll")]
        private static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll", SetLastError=true)]
        private static extern uint GetWindowThreadProcessId(IntPtr hWnd, out int lpdwProcessId);

        [DllImport("kernel32.dll")]
        private static extern IntPtr GetConsoleWindow();

        [DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        static Program()
        {
            AppDomain.CurrentDomain.AssemblyResolve += CurrentDomainOnAssemblyResolve;
        }


        /// <summary>
        /// Case-insensitive linear search: returns the argument as it appears in args and stores
        /// its position in index, or returns null and leaves index untouched. For args {"app.exe",
        /// "-Help"} and arg "-help", index becomes 1 and "-Help" is returned.
        /// </summary>
        public static string findArgument(string[] args, string arg, ref int index)
        {
            int ii = 0;
            for (; ii < args.Length; ii++)
            {
                if (string.Compare(args[ii].ToLower(), arg.ToLower()) == 0)
                {
                    index = ii;
                    return args[ii];
                }
            }

            return null;
        }

        /// <summary>
        /// Hides this process's console window unless the foreground window belongs to a process
        /// named cmd. A process launched from a command prompt shares that prompt's console window,
        /// so the check keeps the prompt the user typed into visible.
        /// </summary>
        private static void hideConsole()
        {
            // user32/kernel32 exist only on Windows; elsewhere there is no console window to hide.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT) return;
            IntPtr hwnd = GetForegroundWindow();
            int pid;
            GetWindowThreadProcessId(hwnd, out pid);
            var proc = System.Diagnostics.Process.GetProcessById(pid);

            if (proc.ProcessName != "cmd")
            {
                IntPtr console = GetConsoleWindow();
                if (console != IntPtr.Zero)
                {
                    ShowWindow(console, 0);                 // SW_Hide = 0
                }
            }

        }
        public static void displayHelp()
        {
            Console.WriteLine("\nIntel(R) Server Platform Services - MES Diagnostic Console Version: {0}", Assembly.GetExecutingAssembly().GetName().Version.ToString());
            Console.WriteLine("Copyright (C) 2008 - 2020 Intel Corporation. All rights reserved.\n"); 
            Console.WriteLine("Remaining obligatory parameters will be initialized with default or window mode application values.\n");
            Console.WriteLine("BELBERIA.exe [-ver]");
            Console.WriteLine("          [-h|-?|-help]");
            Console.WriteLine("          [-testsCmdLine");
            Console.WriteLine("                           [-powerReadAppPath <path>] [-cpuLoadAppPath <path>]");
            Console.WriteLine("                           [-memLoadAppPath <path>] [-interface <interface>]");
            Console.WriteLine("                           [-aardvarkPort <port[dec]>]]");
            Console.WriteLine("          [{0} <report>", CmdLineReports.ReportSwitchName);
            Console.WriteLine("                           [{0} <file>] [-interface <interface>]", CmdLineReports.FileSwitchName);
            Console.WriteLine("                           [-aardvarkPort <port>] [{0} <file>]", CmdLineReports.ConfigFileSwitchName);
            Console.WriteLine("                           [{0} <file>]]", CmdLineReports.TokenFileSwitchName);           
            Console.WriteLine("          [-getCoverageData [<dir>]]");
            Console.WriteLine("          [-clearCoverageData]");
            Console.WriteLine();
            Console.WriteLine("-h|-?|-help                Display help screen");
            Console.WriteLine("-testsCmdLine <path>       Run Compliance Tests from command line with\n                           configuration specified in the given file.");
            Console.WriteLine("-powerReadAppPath <path>   Path to Power Read Application for compliance test");
            Console.WriteLine("-cpuLoadAppPath <path>     Path to CPU Load Application for compliance test");
            Console.WriteLine("-highCpuLoadAppPath <path> Path to CPU Load Application with high workload\n                           for compliance test");
            Console.WriteLine("-mediumCpuLoadAppPath <path> Path to CPU Load Application with medium workload\n                             for compliance test");
            Console.WriteLine("-lowCpuLoadAppPath <path>  Path to CPU Load Application with low workload\n                           for compliance test");
            Console.WriteLine("-memLoadAppPath <path>     Path to Memory Load Application for compliance test");
            Console.WriteLine("-interface <interface>     Select interface to use. For compliance test default\n                           interface is SMBus, for reports default is last used\n                           interface in GUI <SMBus> <IPMB> <RMCPP>");
            Console.WriteLine("-aardvarkPort <port>       Aardvark port number. Default: 0");
            Console.WriteLine("-getCoverageData [<dir>]   Save FW coverage data to coverage_data_<ticks>.dat in\n                           <dir> (default: current directory). SMBus, Aardvark port 0");
            Console.WriteLine("-clearCoverageData         Clear FW coverage data. SMBus, Aardvark port 0");
            // The argument 27 equals the width of the switch column used above, for example
            // "-h|-?|-help" plus its padding, so the report help lines up with the other entries.
            Console.WriteLine(CmdLineReports.GetHelpText(27));
        }

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static int Main()
        {
            // GetCommandLineArgs puts the executable path first, so a length of 1 means no user
            // arguments and the GUI starts.
            string[] cmdLineArgs = Environment.GetCommandLineArgs();

            if(cmdLineArgs.Length != 1)
            {
                CmdLineManager cmdLineManager = new CmdLineManager(cmdLineArgs);

                // When no known option is found, the help is shown and 1 is returned; otherwise
                // the exit code is 0 only if parsing and running succeed.
                if(!cmdLineManager.TryFindOption())
                {
                    displayHelp();
                    return 1;
                }
                
                return !cmdLineManager.TryParseAndRun() ? 1 : 0;              
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // From here on, an unresolved assembly is no longer handled by
            // CurrentDomainOnAssemblyResolve, which would wait for a key press on the console.
            AppDomain.CurrentDomain.AssemblyResolve -= CurrentDomainOnAssemblyResolve;
            hideConsole();

            try
            {
                Application.Run(new MeDiag());
            }
            catch (Exception exp)
            {
                // Each failure appends a block with timestamp, source, message, data and stack
                // trace to AppException.log in the startup directory; FileMode.Append creates the
                // file if it is absent.
                string AppExceptionFile = Application.StartupPath + "\\" + "AppException.log";
                FileSecurity fileSecurity = new FileSecurity();

                // Windows accounts only: Mono cannot map a Unix user name to a SID.
                if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                    fileSecurity.AddAccessRule(new FileSystemAccessRule(WindowsIdentity.GetCurrent().Name, FileSystemRights.Write, AccessControlType.Allow));
                // FileShare.None keeps other processes from opening the log while the entry is
                // written; the access rule, added only on Windows, grants the current user write
                // rights on a newly created file.
                using (FileStream fileStream = new FileStream(AppExceptionFile, FileMode.Append,
                                                    FileSystemRights.Write, FileShare.None, 4096, FileOptions.None, fileSecurity))
                {
                    using (StreamWriter streamWriter = new StreamWriter(fileStream))
                    {
                        streamWriter.Write("\r\n\r\nException occured:\t");
                        streamWriter.Write(DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss") + "\r\n");
                        streamWriter.Write("Exception source:\t");
                        streamWriter.Write(exp.Source.ToString() + "\r\n");
                        streamWriter.Write("Exception message: \t");
                        streamWriter.Write(exp.Message.ToString() + "\r\n");
                        streamWriter.Write("Exception data: \t");
                        streamWriter.Write(exp.Data.ToString() + "\r\n");
                        streamWriter.Write("Exception call stack: \r\n");
                        streamWriter.Write(exp.StackTrace);
                    }
                }

                // Exit code 1 tells the caller that the window application ended with an unhandled
                // exception.
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Runs for every assembly the runtime fails to find. Returning null lets that load fail as
        /// usual. For an assembly this program references directly, it prints the name, waits for a
        /// key and exits with code 1, so the final return is never reached.
        /// </summary>
        private static Assembly CurrentDomainOnAssemblyResolve(object sender, ResolveEventArgs args)
        {
            // Mono's WinForms asks for optional assemblies (UIAutomationWinforms, ...) and does
            // without them: only an assembly this program references stops the start.
            if (!Array.Exists(Assembly.GetExecutingAssembly().GetReferencedAssemblies(), a => a.Name == new AssemblyName(args.Name).Name))
                return null;
            Console.WriteLine("BELBERIA application failed to start");
            Console.WriteLine("Unable to load: {0}", args.Name);

            Console.Write("Press any key to continue...");
            Console.ReadKey();

            Environment.Exit(1);
            return null;
        }
    }
}
