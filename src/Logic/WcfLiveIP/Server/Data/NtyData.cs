/*
 * Data contracts for the notifications the monitor sends to operators over WCF; only members
 * marked DataMember are serialized, and here that covers every field.
 */
using System;
using System.Runtime.Serialization;
using Lorvolin.Bus.Asx.FW.Common;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    [DataContract]
    public class ClVideoDisplaySwitchingNtyData
    {
        [DataMember] public int CameraID;
        [DataMember] public int EquipmentID;
        /// <summary>
        /// Enum members are serialized by name, so both ends need the same CallControls members.
        /// </summary>
        [DataMember] public ConstantManager.CallControls callControl;
    }

    [DataContract]
    public class ClDownloadNtyData
    {
        public enum DownloadType { History, Quick }

        [DataMember] public int equipmentID;
        [DataMember] public int cameraID;
        [DataMember] public int cameraCH;
        [DataMember] public int playState;
        [DataMember] public DateTime selectAreaTime;
        [DataMember] public int timeZone;
        [DataMember] public bool summertime;
        [DataMember] public DownloadType downloadType;
    }
}

// LiveMainFormIP imports this namespace and uses nothing from it.
namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data
{
}
