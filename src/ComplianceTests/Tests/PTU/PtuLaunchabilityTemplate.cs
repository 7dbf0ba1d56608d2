/*
 * Checks that PTU launchability states change in an expected order while the DUT boots.
 * ExecuteLaunchabilityTest starts a background worker that polls the state, sleeping 500 ms before
 * each request, and appends every reply to ResultList. It then blocks on a dialog until the user
 * confirms the OS is up. After that it cancels polling, collapses repeated states and searches for
 * one of the byte sequences in MatchingSequences, which subclasses set. The failure message reads
 * the first two entries, each of at least two bytes. ResultList is shared by both threads, so each
 * access takes its lock, and it is cleared in finally so the next run starts empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Common;
using Common.Communication;
using Common.Communication.Diagnostic;
using static BELBERIA.TestsRequester;

namespace BELBERIA.ComplianceTests.Tests.PTU
{
    public abstract class PtuLaunchabilityTemplate : ComplianceTest
    {
        /// <summary>
        /// There is one worker per test instance. The constructor attaches its DoWork handler and
        /// allows cancellation.
        /// </summary>
        protected BackgroundWorker Bw = new BackgroundWorker(); 
        protected List<NmPtuLaunchAbilityStateResponse> ResultList = new List<NmPtuLaunchAbilityStateResponse>();
        protected byte[][] MatchingSequences;
        
        protected PtuLaunchabilityTemplate()
        {
            // Removing the handler before adding it keeps bw_DoWork attached exactly once, even if
            // it was already subscribed.
            Bw.DoWork -= bw_DoWork;
            Bw.DoWork += bw_DoWork;
            Bw.WorkerSupportsCancellation = true;
        }

        protected void ExecuteLaunchabilityTest()
        {
            try
            {
                // Polling starts before the prompt so that states seen during the reboot are
                // recorded.
                Bw.RunWorkerAsync();
                DialogResult user = ShowMessage("Reboot/boot DUT and wait for active OS, then click OK", Name, true, true,
                    new Point(0, 0));
                // Abort is the result the worker pushes through PushResponseFromUser when it
                // fails. Returning here keeps the Result and TestParamOut the worker already set.
                if (user == DialogResult.Abort)
                    return;

                if (user != DialogResult.OK)
                {
                    ComplianceTestLogger.Logger.LogError("Test interrupted");
                    throw new ComplianceTestException("Test interrupted");
                }
                // CancelAsync only requests a stop. The worker may still add one more reply, and
                // the snapshot below is taken under the lock.
                Bw.CancelAsync();
                List<byte> states;
                lock (ResultList)
                    states = ResultList.Select(x => x.PtuState).ToList();
                // Removing adjacent repeats turns the poll stream into a sequence of
                // state changes, e.g. 1,1,2,2,3 becomes 1,2,3.
                IEnumerable<byte> ptuStateResults = states.Where((s, i) => i == 0 || s != states[i - 1]);
                bool matched = FindSequence(ptuStateResults);
                if (!matched)
                    throw new ComplianceTestException(string.Format(
                        "NM PTU is not launched by BIOS, sequences ({0:X} -> {1:X}) or ({2:X} -> {3:X}) not found in command responses"
                        , MatchingSequences[0][0], MatchingSequences[0][1], MatchingSequences[1][0], MatchingSequences[1][1]));
                Result = TestResultType.Passed;
            }
            catch (ComplianceTestException ex)
            {
                Result = ex.TestResult;
                TestParamOut = ex.Message;
            }
            catch (Exception)
            {
                Result = TestResultType.Failed;
                TestParamOut = "Test internal error.";
            }
            finally
            {
                // This also covers the Abort return and the exception paths, where polling would
                // otherwise keep running.
                if (Bw.IsBusy)
                    Bw.CancelAsync();
                lock (ResultList)
                    ResultList.Clear();
            }
        }
        /// <summary>
        /// Runs on the worker thread until cancellation is requested. A CommChannelException from
        /// one poll is ignored and polling continues. Any other exception ends polling, records the
        /// verdict and pushes Abort so the waiting dialog returns.
        /// </summary>
        protected void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                while (Bw.IsBusy)
                {
                    // Setting e.Cancel marks the worker run as cancelled in its completion result.
                    if (Bw.CancellationPending)
                    {
                        e.Cancel = true;
                        break;
                    }
                    Thread.Sleep(500);
                    try
                    {
                        NmPtuLaunchAbilityStateRequest req = new NmPtuLaunchAbilityStateRequest();
                        NmPtuLaunchAbilityStateResponse resp = (NmPtuLaunchAbilityStateResponse)Channel.SendRequest(req);
                        lock (ResultList)
                            ResultList.Add(resp);
                    }
                    catch (CommChannelException) { /*intentionally blank*/ }
                }
            }
            catch (ComplianceTestException ex)
            {
                Result = ex.TestResult;
                TestParamOut = ex.Message;
                PushResponseFromUser(new ResponseFromUser { Result = DialogResult.Abort });
            }
            catch (Common.Communication.TimeoutException exep)
            {
                Result = TestResultType.Failed;
                TestParamOut = exep.Message;
                PushResponseFromUser(new ResponseFromUser { Result = DialogResult.Abort });
            }
            catch (Exception)
            {
                Result = TestResultType.Failed;
                TestParamOut = "Internal error";
                PushResponseFromUser(new ResponseFromUser { Result = DialogResult.Abort });
            }
        }

        /// <summary>
        /// Sequences must appear consecutively in the list of state changes; on a partial match the
        /// enumerator has already advanced past the consumed states.
        /// </summary>
        private bool FindSequence(IEnumerable<byte> ptuStateResults)
        {
            // Tries every sequence at each position. When the current state equals a sequence's
            // first byte, it reads the following states one at a time. For example, with sequences
            // {1,2} and {3,4}, the states 5,1,2 match at the second state. On a mismatch the
            // enumerator stays on the failing state, and the next sequence in the list is compared
            // against that state.
            bool matched = false;
            using (var ptuStateEnumerator = ptuStateResults.GetEnumerator())
            {
                while (ptuStateEnumerator.MoveNext())
                {
                    foreach (var matchingSequence in MatchingSequences)
                    {
                        if (ptuStateEnumerator.Current == matchingSequence.First())
                        {
                            matched = true;
                            for (int i = 1; i < matchingSequence.Length; i++)
                            {
                                if (!ptuStateEnumerator.MoveNext() || ptuStateEnumerator.Current != matchingSequence[i])
                                {
                                    matched = false;
                                    break;
                                }
                            }
                        }
                        if (matched)
                            return true;
                    }
                }
                return false;
            }
        }
    }
}
