/*
 * Provides shared helpers for MCTP tests. One asks the operator to plug in an MCTP endpoint, and
 * one fetches MCTP statistics. Each helper reports failure by throwing ComplianceTestException,
 * which the derived test's Run is expected to catch and turn into a result.
 */
using Common.Communication.Diagnostic;
using System;
using System.Windows.Forms;
using System.Drawing;

namespace BELBERIA.ComplianceTests.Tests.MCTP
{
    public abstract class MctpTestTemplate : ComplianceTest
    {
        /// <summary>
        /// Chooses which response type the statistics reply is cast to. The request sent is the
        /// same in both modes.
        /// </summary>
        protected enum MctpMode
        {
            Infrastructure,
            Proxy
        }

        /// <summary>
        /// Blocks on a dialog. Any answer other than OK aborts the test with "Test interrupted".
        /// </summary>
        protected void ShowPlugMctpDeviceMessage()
        {
            if (
                 ShowMessage(
                      "Shutdown plarform, plug MCTP PCIe Device (endpoint), and power on after that.\n\nClick OK then", 
                      Name, true, true, new System.Drawing.Point()
                 )
                 != System.Windows.Forms.DialogResult.OK
            )
            {
                throw new ComplianceTestException("Test interrupted");
            }
        }

        protected DiagnosticResponse GetMctpStatistics(MctpMode mctpMode)
        {
            var getMctpStatsRequest = new GetMCTPStatsRequest
            {
                MctpPortNumber = 0, // assume it is set to 0. 
                CmdTypesToBeReported = 0  // assume it is set to 0
            };

            // If the reply is not the type cast to, `as` yields null and the status check below
            // throws a NullReferenceException, not a ComplianceTestException.
            DiagnosticResponse response = 
                (mctpMode == MctpMode.Infrastructure) ?
                (DiagnosticResponse)(Channel.SendRequest<GetMCTPStatsRequest>(getMctpStatsRequest) as GetMCTPStackResponse) :
                Channel.SendRequest<GetMCTPStatsRequest>(getMctpStatsRequest) as GetMCTPProxyResponse;

            if (response.Status != DiagnosticResponseStatus.Ok)
            {
                // Names the status when it matches a DiagnosticResponseStatus member. Otherwise it
                // falls back to the completion code in hex.
                throw new ComplianceTestException(
                    string.Format(
                        "Failed to send {0}, command response status {1}",
                        getMctpStatsRequest.Name,
                        System.Enum.GetName(typeof(DiagnosticResponseStatus), response.Status) ?? response.CompCode.ToString("X")
                    )
                );
            }

            return response;
        }

    }

}
