/*
 * Global test-run states, an application name/arguments pair, command kinds, and a callback type
 * for status messages.
 */
using System;
using Common.Communication;
using BELBERIA.ComplianceTests;

namespace BELBERIA
{
    public enum GlobalTestsStateType { TestsIdle, TestsRunning, TestsFinished, TestsCanceled };

    public struct AppData
    {
        public String Name;
        public String Args;
    }

    public enum CommandType { DIAGNOSTIC, IPMI, HECI };
    public delegate void tProcessStatus(string Message);
}
