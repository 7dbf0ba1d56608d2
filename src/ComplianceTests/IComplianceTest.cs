/*
 * Contract for one compliance test. It declares the platform types, firmware features, channel and
 * external parameters it needs. It runs on an ICommChannel and stores a result and an output text.
 * It also draws itself as a ListViewItem. Tests can be sorted through IComparable, and they
 * exchange requests and responses with the user through a parent Form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.Communication;
using Common.Communication.Diagnostic;
using Common.Communication.IPMI;

namespace BELBERIA.ComplianceTests
{
    public interface IComplianceTest : IComparable<IComplianceTest>
    {  
        /// <summary>
        /// Firmware features this test needs.
        /// </summary>
        FWFeatures RequiredFeatures { get; }
        bool Mandatory { get; }
        List<ServerSegment> RequiredPlatformType { get; }
        string Name { get; }
        string TestNrName { get; }
        string Descripiton { get; }
        ChannelType RequiredChannel { get; }
        TestsGroup TestGroup { get; }
        ExternalParameters ExternalParam { get; }

        bool Enable { get; set; }

        TestResultType Result { get; set; }
        string TestParamOut { get; set; }
        /// <summary>
        /// Receives the channel that the test talks over.
        /// </summary>
        void Run(ICommChannel channel);
        void ClearResults();

        // List View visualization
        ListViewItem ListItem { get; }
        void AddToListView(ListView listView);
        bool Enabled { get; set; }
        bool Checked { get; set; }
        string Progress { get; set; } // Done, Broken, Running, 
        string Status { get; set; }
        Color BackColor { get; set; }
        string Type { get; }

        //threading
        void SetParentWindow(Form window);
        /// <summary>
        /// Returns whether a pending request was taken and puts it in the out parameter;
        /// PushResponseFromUser carries the user's answer back.
        /// </summary>
        bool PopRequestToUser(out TestsRequester.RequestToUser request);
        void PushResponseFromUser(TestsRequester.ResponseFromUser response);
        
    }
}
