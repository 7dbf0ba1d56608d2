/*
 * Reads and clears ME code coverage data over an SMBus diagnostic channel. Both commands first
 * prepare diagnostics: they open the adapter on port 0 as the shared MeDiag.Channel and initialise
 * diagnostics twice, the second time with the ME's real configuration. GetCoverageDataCmd creates
 * a tick-named .dat file, reads every record with the Undefined condition and then with the True
 * condition, and writes them only if both passes end with End_Of_Data. GetCoverageData walks the
 * records by feeding each response's statement, unit and condition back as the next request.
 * ClearCoverageDataCmd sends one request with the clear flag set.
 */
using Common;
using Common.Communication;
using Common.Communication.Aardvark;
using Common.Communication.Diagnostic;
using BELBERIA.Reports;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;

namespace BELBERIA
{
    public static class CoverageData
    {
        /// <summary>
        /// statementCounter adds one per record and is not reset, so it keeps counting across
        /// several calls. The condition passed in is only the starting value.
        /// </summary>
        public static List<string> GetCoverageData(out DiagnosticResponseStatus status, ref int statementCounter, byte condition)
        {
            // 0x00 leaves coverage data in place while reading; ClearCoverageData sends 0x01.
            byte clearCoverageData = 0x00; // do not clear coverage data
            List<byte> data = new List<byte>();
            List<string> dataString = new List<string>();
            StringBuilder messageResp = new StringBuilder();

            status = DiagnosticResponseStatus.Status_Ok;
            int testNr = 0;
            int unitNr = 0;

            try
            {
                // The ME configuration is refreshed and diagnostics re-initialised on every call,
                // before the first request.
                MeDiag.Platform.MEConfigurationRefresh();
                MeDiag.InitializeDiagnostic(MeDiag.Platform.PlatformType.ServerSegment, MeDiag.Platform.FWFeatures);

                // Loops until the first non-OK status. The caller expects that status to be
                // End_Of_Data, and it is returned through status.
                do
                {
                    GetCoverageDataRequest request = new GetCoverageDataRequest();
                    request.Subprogram = testNr;
                    request.Unit = unitNr;
                    request.Condition = condition;
                    request.ClearCoverageData = clearCoverageData;
                    Frame response = MeDiag.Channel.SendRequest<GetCoverageDataRequest>(request);

                    DiagnosticResponse diagResponse = response as DiagnosticResponse;
                    if (diagResponse == null)
                    {
                        // A frame that is not a DiagnosticResponse raises NullReferenceException,
                        // which is not caught here and reaches the caller.
                        throw new NullReferenceException();
                    }


                    status = ((DiagnosticResponse)diagResponse).Status;
                    if (status == DiagnosticResponseStatus.Status_Ok)
                    {

                        GetCoverageDataResponse gcdResponse = null;

                        gcdResponse = diagResponse as GetCoverageDataResponse;
                        if (gcdResponse == null)
                        {
                            throw new NullReferenceException();
                        }

                        // The statement, unit and condition of this record become the cursor for
                        // the next request.
                        testNr = (int)gcdResponse.Statement;
                        unitNr =  gcdResponse.Unit;
                        condition = gcdResponse.Condition;
                        // Each record is stored as the response's ToString text, one line per
                        // record in the output file.
                        dataString.Add(gcdResponse.ToString());
                        statementCounter++;
                    }
                }
                while (status == DiagnosticResponseStatus.Status_Ok);
            }
            catch (CommChannelException)
            {
                // A channel failure discards any records already read, so the caller gets an empty
                // list and the error status.
                dataString.Clear();
                status = DiagnosticResponseStatus.Status_Get_DataCoverage_Error_CommChannel;
            }
            
            return dataString;
        }

        /// <summary>
        /// Clear coverage data.
        /// </summary>
        /// <param name="status">Returned status.</param>
        public static void ClearCoverageData(out DiagnosticResponseStatus status)
        {
            var dataString = new List<string>();

            status = DiagnosticResponseStatus.Status_Ok;
            int testNr = 0;
            int unitNr = 0;
            try
            {
                //Check if ME config need refresh and initialize diagnostics accordingly
                MeDiag.Platform.MEConfigurationRefresh();
                MeDiag.InitializeDiagnostic(MeDiag.Platform.PlatformType.ServerSegment, MeDiag.Platform.FWFeatures);

                GetCoverageDataRequest request = new GetCoverageDataRequest();
                request.Subprogram = testNr;
                request.Unit = unitNr;
                // Only one request is sent; the status of its response is what the caller gets
                // back.
                request.ClearCoverageData = 0x01;
                Frame response = MeDiag.Channel.SendRequest<GetCoverageDataRequest>(request);             

                DiagnosticResponse diagResponse = response as DiagnosticResponse;
                if (diagResponse == null)
                {
                    throw new NullReferenceException();
                }

                status = diagResponse.Status;
            }
            catch (CommChannelException)
            {
                // A channel failure is reported through status and is not thrown.
                status = DiagnosticResponseStatus.Status_Get_DataCoverage_Error_CommChannel;
            }
        
        }

        /// <summary>
        /// Calls getCoverageData method and SMBus methods to get coverage data and manage it.
        /// </summary>
        public static void GetCoverageDataCmd(string filePath)
        {
            // The name is built before validation; the file goes into filePath.
            string file = CreateDataFilename();
            string dataFileName = "";

            DiagnosticResponseStatus status = DiagnosticResponseStatus.Status_Ok;
            int counter = 0;

            try
            {
                dataFileName = Path.Combine(filePath, file);
                // Creates or truncates the target file, so a path that cannot be written fails
                // before any SMBus work.
                ValidateFilePath(dataFileName);

                PrepareDiagnostics();

            }catch (Exception)
            {
                throw;
            }

            BranchCondition condition = BranchCondition.Undefined;
            // First pass: records read with the Undefined condition.
            List<string> coverageData = GetCoverageData(out status, ref counter, (byte)condition);

            // Any other status is printed, and no coverage data is written to the file.
            if (DiagnosticResponseStatus.Status_Get_DataCoverage_End_Of_Data == status)
            {
                condition = BranchCondition.True;
                // Second pass with the True condition; the same counter keeps counting.
                List<string> coverageTrue = GetCoverageData(out status, ref counter, (byte)condition);

                if (DiagnosticResponseStatus.Status_Get_DataCoverage_End_Of_Data == status)
                {

                    Console.WriteLine("The end of coverage data");
                    // The file holds the Undefined-condition records first, then the
                    // True-condition ones.
                    coverageData.AddRange(coverageTrue);
                    try
                    {
                        // On Windows the access rule gives the current user full control of the
                        // new file.
                        FileSecurity securityControl = new FileSecurity();
                        // Windows accounts only: Mono cannot map a Unix user name to a SID.
                        if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                            securityControl.AddAccessRule(new FileSystemAccessRule(WindowsIdentity.GetCurrent().Name, FileSystemRights.FullControl, AccessControlType.Allow));

                        // FileMode.Create overwrites the placeholder line that ValidateFilePath
                        // wrote.
                        using (FileStream fs = new FileStream(dataFileName, FileMode.Create, FileSystemRights.FullControl, FileShare.None, 4096, FileOptions.None, securityControl))
                        using (StreamWriter sw = new StreamWriter(fs))
                            foreach (string c in coverageData)
                            {
                                sw.WriteLine(c);

                            }
                        Console.WriteLine($"Coverage data successfully saved to the {dataFileName} file");
                    }
                    catch (Exception)
                    {
                        throw;
                    }

                }
                else
                {
                    Console.WriteLine($"Coverage data reading status: {status}\r\n");
                    return;
                }

            }
            else
            {
                Console.WriteLine($"Coverage data reading status: {status}\r\n");
            }

        }

        /// <summary>
        /// Calls clearCoverageData method and SMBus methods to clear coverage data.
        /// </summary>
        public static string ClearCoverageDataCmd()
        {
            DiagnosticResponseStatus status = DiagnosticResponseStatus.Status_Ok;
            try
            {
                PrepareDiagnostics();

                ClearCoverageData(out status);
            }
            catch (Exception)
            {
                throw;
            }
            // Returns the status name, or null if the value is not a named member.
            return Enum.GetName(status.GetType(), status);
        }

        /// <summary>
        /// Method to initialize diagnostics Chanel in order to get or clear
        /// coverage Data. 
        /// </summary>
        private static void InitializeDiagnosticsChannel()
        {
            List<CommDevice> adapters = new List<CommDevice>();

            //Scan SMBus adapters
            try
            {
                // Adapter discovery errors are passed on to PrepareDiagnostics, which rewraps
                // them.
                adapters.AddRange(AardvarkDevice.GetAardvarks(true));
            }
            catch (CommDeviceException e)
            {
                throw e;
            }

            //Get SMBus adapter
            CommDevice adapter = adapters.FirstOrDefault(a => a.Port == 0);
            // Only an adapter on port 0 is used; any other adapters are ignored.
            if (adapter == null)
            {
                throw new Exception(string.Format("There is no available {0} with port number 0", "Aardvark adapter"));
            }

            // The checks short-circuit in order: availability, Init, then SlaveEnable. A false
            // result stops the later calls.
            if (!adapter.IsAvailable || !adapter.Init() || !adapter.SlaveEnable())
            {
                throw new Exception(string.Format("Initializing {0} failed", adapter.Name));                
            }

            Properties.Settings config = BELBERIA.Properties.Settings.Default;

            // Timeout, addresses and bit rate come from the application settings. The channel is
            // stored in the static MeDiag.Channel that all methods here use.
            MeDiag.Channel = new SMBus(adapter, config.gSmBusTout, config.gSmBusDstAdr, config.gSmBusMyAdr, config.gSmBusBrt);
            
            MeDiag.Channel.Open();
            // Open can return without throwing, so the channel is checked afterwards.
            if (!MeDiag.Channel.IsOpen)
            {
                throw new MeDiagException(string.Format("Failed to open {0} channel.", MeDiag.Channel.Type));
            }           
        }

        /// <summary>
        /// Method to prepare diagnostics using diagnostic methods.
        /// It calls InitializeDiagnosticsChannel and diagnostics library methods.
        /// </summary>
        private static void PrepareDiagnostics()
        {
            try
            {
                InitializeDiagnosticsChannel();

                // The first initialisation uses the test-platform segment so the ME configuration
                // can be queried at all.
                MeDiag.InitializeDiagnostic(ServerSegment.SERVER_TEST_PLATFORM, default(FWFeatures)); // THIS IS A FORCED CALL WITH NO ENUM INTERPRETATION

                MeConfigType currentMeConfig = MeDiag.Platform.GetMEConfig(true);
                // Re-initialises with the segment and features the ME reported, replacing the
                // generic setup.
                MeDiag.InitializeDiagnostic(currentMeConfig.PlatformType.ServerSegment, currentMeConfig.Features);

            }
            catch (CommChannelException exception)
            {
                throw new Exception($"Communication Error: {exception.Message}");
            }
            catch (CommDeviceException exception)
            {
                throw new Exception($"Aardvark Error: {exception.Message}");
            }
            catch (TypeInitializationException serviceException) // SMBus adapter DLL needed for SMBus communication
            {
                // Only a missing native library becomes a readable message; any other
                // initialisation failure is rethrown unchanged.
                Exception inner = serviceException.InnerException;
                var dllNotFoundException = new DllNotFoundException();
                if (inner.GetType() == dllNotFoundException.GetType())
                {
                    throw new Exception("Error: Unable to load SMBus Adapter DLL Library");
                }
                throw;

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Create file name of CoverageData .dat file.
        /// </summary>
        private static string CreateDataFilename()
        {
            // The name comes from current ticks, so files created at different ticks get different
            // names.
            string sTicks = DateTime.Now.Ticks.ToString();

            return "coverage_data_" + sTicks + ".dat";
        }

        /// <summary>
        ///  Validate a given path if there is an available path.
        /// </summary>
        /// <param name="filePath"> Path is a string variable that get one argument. path is the datafile path that contains all stuffs are needed to write in.</param>
        public static void ValidateFilePath(string filePath)
        {
            try
            {
                // Opening the StreamWriter creates or truncates the file. Any failure to open it
                // is the validation error. The file is left holding one empty line.
                using (StreamWriter w = new StreamWriter(filePath)) { w.WriteLine("", 100); };
            }
            catch (Exception)
            {
                throw;
            }

        }
    }


}
