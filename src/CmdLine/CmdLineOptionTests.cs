/*
 * Parses the command-line switches for running the tests without the GUI, fills a
 * TestInitArguments object, prints the values in use and runs the tests. The constructor registers
 * the main switch and the optional switches with the CmdLineOption base. ParseAndRun then looks up
 * each switch through FindArgument and reads its value from the element after index. Switches that
 * are not given stay null and are replaced by Settings.Default values before printing. The
 * finished arguments go to CmdLineTests.testsInit, and then runTests is called.
 */
using System;
using System.Collections.Generic;
using BELBERIA.Properties;
using Common;
using Common.Communication;

namespace BELBERIA.CmdLine
{
    class CmdLineOptionTests : CmdLineOption
    {
        /// <summary>
        /// Registers the switches this option accepts; the main switch may carry a parameter, which
        /// ParseAndRun reads as the XML path.
        /// </summary>
        public CmdLineOptionTests()
        {
            _mainAttr.Add("-testsCmdLine");
            _mainAttrOptionalParam = true;
            // Each switch in this list is looked up by the same name in ParseAndRun.
            _optionalAttrs.AddRange(new List<string>() { "-bootTestsTimeout", "-powerReadAppPath", "-cpuLoadAppPath", "-highCpuLoadAppPath",
                "-mediumCpuLoadAppPath", "-lowCpuLoadAppPath", "-hpioLoadAppPath", "-memLoadAppPath", "-interface",
                "-aardvarkPort", "-expectedMicCards", "-BMCAddress"});
        }

        /// <summary>
        /// Throws an Exception naming the switch when its value can't be parsed; exceptions from
        /// initialization or the test run pass up to the caller.
        /// </summary>
        public override void ParseAndRun( string[] sysargs )
        {
            // Smbus is used when -interface is absent.
            ChannelType channelType = ChannelType.Smbus;
            uint? aardvarkPort = null;
            // Paths start at null so the ?? steps further down can tell which ones the command
            // line supplied.
            var testsIntializationArgs = new TestInitArguments
            {
                XmlPath = null,
                PowerReadAppPath = null,
                CpuLoadAppPath = null,
                MemLoadAppPath = null,
                HpioLoadAppPath = null,
                BootTestTimeout = 0,
                BmcAddress = 0,
                ExpectedMicCards = 0
            };

            // Null here means the switch was not given, so a missing switch can be told apart from
            // an explicit 0.
            int? bootTestTimeout = null;
            int? bmcAddress = null;
            int? expectedMicCards = null;
            // Shared by every FindArgument call and rewritten by each one, so it is read only
            // right after the call that set it.
            int index = 0;
            string tmp;

            // Parsed before the port switch because that check depends on the chosen channel type.
            tmp = FindArgument( sysargs, "-interface", ref index );
            if( tmp != null )
            {
                // Matching ignores case, so IPMB and Ipmb both select Ipmb; any other word,
                // including rmcp without the pp, throws.
                switch( sysargs[index + 1].ToLower() )
                {
                    case "smbus":
                        channelType = ChannelType.Smbus;
                        break;
                    case "ipmb":
                        channelType = ChannelType.Ipmb;
                        break;
                    case "rmcpp":
                        channelType = ChannelType.RmcpPlus;
                        break;
                    default:
                        throw new Exception( "Invalid value of -interface switch." );
                }
            }

            // The XML path is read only when the base reports that the main switch came with a
            // parameter.
            if( MainAttrOptionalParamFound )
            {
                tmp = FindArgument( sysargs, SelectedMainAttr, ref index );
                if( tmp != null )
                    testsIntializationArgs.XmlPath = sysargs[index + 1];
            }

            tmp = FindArgument( sysargs, "-aardvarkPort", ref index );
            if( tmp != null )
            {
                // Of the channels -interface can select, only RmcpPlus is refused here.
                if( channelType != ChannelType.Smbus && channelType != ChannelType.File && channelType != ChannelType.Ipmb )
                    throw new Exception( "Cannot use -aardvarkPort on selected interface." );
                try
                {
                    // Negative or non-numeric text such as -1 or abc makes Convert.ToUInt32 throw,
                    // and the catch replaces that with the switch's own message.
                    aardvarkPort = Convert.ToUInt32( sysargs[index + 1] );
                }
                catch
                {
                    throw new Exception( "Invalid value of -aardvarkPort switch." );
                }
            }

            tmp = FindArgument( sysargs, "-bootTestsTimeout", ref index );
            if( tmp != null )
            {
                try
                {
                    bootTestTimeout = int.Parse( sysargs[index + 1] );
                }
                catch
                {
                    throw new Exception( "Invalid value of -bootTestsTimeout switch." );
                }
            }

            tmp = FindArgument( sysargs, "-powerReadAppPath", ref index );
            if( tmp != null )
                testsIntializationArgs.PowerReadAppPath = sysargs[index + 1];

            tmp = FindArgument( sysargs, "-cpuLoadAppPath", ref index );
            if( tmp != null )
                testsIntializationArgs.CpuLoadAppPath = sysargs[index + 1];

            tmp = FindArgument( sysargs, "-highCpuLoadAppPath", ref index );
            if( tmp != null )
                testsIntializationArgs.HighCpuLoadAppPath = sysargs[index + 1];

            tmp = FindArgument( sysargs, "-mediumCpuLoadAppPath", ref index );
            if( tmp != null )
                testsIntializationArgs.MediumCpuLoadAppPath = sysargs[index + 1];

            tmp = FindArgument( sysargs, "-lowCpuLoadAppPath", ref index );
            if( tmp != null )
                testsIntializationArgs.LowCpuLoadAppPath = sysargs[index + 1];

            tmp = FindArgument( sysargs, "-memLoadAppPath", ref index );
            if( tmp != null )
                testsIntializationArgs.MemLoadAppPath = sysargs[index + 1];

            tmp = FindArgument( sysargs, "-hpioLoadAppPath", ref index );
            if( tmp != null )
                testsIntializationArgs.HpioLoadAppPath = sysargs[index + 1];

            tmp = FindArgument( sysargs, "-expectedMicCards", ref index );
            if( tmp != null )
            {
                try
                {
                    expectedMicCards = int.Parse( sysargs[index + 1] );
                }
                catch
                {
                    throw new Exception( "Invalid value of -expectedMicCards switch." );
                }
            }

            tmp = FindArgument( sysargs, "-BMCAddress", ref index );
            if( tmp != null )
            {
                try
                {
                    // Read as hexadecimal: 2C gives 44, which the summary below prints again as
                    // 0x2c.
                    bmcAddress = Convert.ToInt32( sysargs[index + 1], 16 );
                }
                catch
                {
                    throw new Exception( "Invalid value of -BMCAddress switch." );
                }
            }

            // Values are printed after defaults are applied, each behind a 25-character label
            // column, so the output shows what the run really uses.
            Console.WriteLine( "PARAMETERS USED FOR TESTS:" );
            if( testsIntializationArgs.XmlPath != null )
                Console.WriteLine( "XmlPath:".PadRight( 25 ) + "{0}", testsIntializationArgs.XmlPath );
            Console.WriteLine( "channel:".PadRight( 25 ) + "{0}", channelType );
            if( channelType == ChannelType.Smbus || channelType == ChannelType.Ipmb )
            {
                // The port defaults to 0 only on Smbus and Ipmb; on RmcpPlus it stays null when
                // passed to runTests.
                aardvarkPort = aardvarkPort ?? 0;
                Console.WriteLine( "aardvarkPort:".PadRight( 25 ) + "{0}", aardvarkPort );
            }

            // Each path switch that was not given falls back to its Settings.Default entry before
            // being printed.
            testsIntializationArgs.PowerReadAppPath = testsIntializationArgs.PowerReadAppPath ?? Settings.Default.powerReadAppPath;
            Console.WriteLine( "powerReadAppPath:".PadRight( 25 ) + "{0}", testsIntializationArgs.PowerReadAppPath );

            testsIntializationArgs.CpuLoadAppPath = testsIntializationArgs.CpuLoadAppPath ?? Settings.Default.CPUloadAppPath;
            Console.WriteLine( "cpuLoadAppPath:".PadRight( 25 ) + "{0}", testsIntializationArgs.CpuLoadAppPath );

            // No setting holds these three; an empty path makes the test ask for the application.
            testsIntializationArgs.HighCpuLoadAppPath = testsIntializationArgs.HighCpuLoadAppPath ?? "";
            testsIntializationArgs.MediumCpuLoadAppPath = testsIntializationArgs.MediumCpuLoadAppPath ?? "";
            testsIntializationArgs.LowCpuLoadAppPath = testsIntializationArgs.LowCpuLoadAppPath ?? "";

            testsIntializationArgs.MemLoadAppPath = testsIntializationArgs.MemLoadAppPath ?? Settings.Default.MemLoadAppPath;
            Console.WriteLine( "memLoadAppPath:".PadRight( 25 ) + "{0}", testsIntializationArgs.MemLoadAppPath );

            testsIntializationArgs.HpioLoadAppPath = testsIntializationArgs.HpioLoadAppPath ?? Settings.Default.HPIOloadAppPath;
            Console.WriteLine( "hpioLoadAppPath:".PadRight( 25 ) + "{0}", testsIntializationArgs.HpioLoadAppPath );

            // A timeout of 0 given on the command line is kept; only a missing switch takes the
            // setting.
            testsIntializationArgs.BootTestTimeout = bootTestTimeout ?? Settings.Default.BootTestTimeout;
            Console.WriteLine( "bootTestsTimeout:".PadRight( 25 ) + "{0}", testsIntializationArgs.BootTestTimeout );

            testsIntializationArgs.ExpectedMicCards = expectedMicCards ?? Settings.Default.TestMICExpectedCards;
            Console.WriteLine( "expectedMicCards:".PadRight( 25 ) + "{0}", testsIntializationArgs.ExpectedMicCards );

            testsIntializationArgs.BmcAddress = bmcAddress ?? Settings.Default.TestMICAddressBMC;
            // Printed in hex to match the form in which the -BMCAddress switch is given.
            Console.WriteLine( "BMCAddress:".PadRight( 25 ) + "0x{0:x}", testsIntializationArgs.BmcAddress );

            Console.WriteLine( "\nProgram started in command line mode\n" );

            // The using block disposes the tests object even when initialization fails and the
            // exception is thrown inside it.
            using( var tests = new CmdLineTests() )
            {
                if( tests.testsInit( testsIntializationArgs ) == false )
                    throw new Exception( "Tests initialization failed" );

                tests.runTests(channelType, aardvarkPort);

            }
        }

    }
}
