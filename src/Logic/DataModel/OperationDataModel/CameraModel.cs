/*
 * Serializable data classes that carry camera, group and sequence records through the ASDB remote
 * calls; because they are [Serializable], Remoting copies them by value to the caller.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel
{
    [Serializable]
    public class CameraModel
    {
        public int CameraId { get; set; }
        public int EquipmentId { get; set; }
        public int ChannelId { get; set; }
        public string IPAddress { get; set; }
        public int StreamType { get; set; }
        public int AIPrivacyGuard { get; set; }
        public int AIPrivacyGuardCh { get; set; }
        public int EquipmentType { get; set; }
        public int Target { get; set; }
    }

    [Serializable]
    public class GroupModel
    {
        public int GroupId { get; set; }
        public string GroupName { get; set; }
    }

    [Serializable]
    public class SequenceModel
    {
        public int SequenceId { get; set; }
        public string SequenceName { get; set; }
    }
}
