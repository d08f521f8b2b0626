/*
 * Lookup calls on the database server. Each returns a RESULT code as an int and hands its data
 * back through the ref argument.
 */
using System.Collections.ObjectModel;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;

namespace Lorvolin.Bus.Asx.Logic.ASDBRemoteObject
{
    /// <summary>
    /// ASDB (データベースサーバ) のリモートオブジェクト。戻り値は RESULT
    /// </summary>
    public interface IASDBRemoteObject
    {
        /// <summary>未登録のカメラは null</summary>
        int GetCameraInfo(int cameraId, ref CameraModel cameraInfo);

        /// <summary>
        /// Cameras belonging to one equipment id.
        /// </summary>
        int GetCameraList(int equipmentId, ref Collection<CameraModel> cameraList);

        int GetGroupList(ref Collection<GroupModel> groupList);

        int GetSequenceList(ref Collection<SequenceModel> sequenceList);
    }
}
