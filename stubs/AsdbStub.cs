// Stand-in for the ASDB remote object, the system's database server: it answers the monitor's
// lookups from CSV files in a data folder (cameras.csv, groups.csv, sequences.csv), whose header
// names the model's properties.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;

namespace Lorvolin.Bus.Asx.Stubs
{
    public class AsdbStub : MarshalByRefObject, IASDBRemoteObject
    {
        private readonly string _dataDir;

        public AsdbStub(string dataDir)
        {
            _dataDir = dataDir;
        }

        /// <summary>The served object lives as long as the server.</summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        public int GetCameraInfo(int cameraId, ref CameraModel cameraInfo)
        {
            cameraInfo = Rows<CameraModel>("cameras.csv").FirstOrDefault(camera => camera.CameraId == cameraId);
            return (int)(cameraInfo == null ? RESULT.E_FAIL : RESULT.S_OK);
        }

        public int GetCameraList(int equipmentId, ref Collection<CameraModel> cameraList)
        {
            cameraList = new Collection<CameraModel>(Rows<CameraModel>("cameras.csv").Where(camera => camera.EquipmentId == equipmentId).ToList());
            return (int)RESULT.S_OK;
        }

        public int GetGroupList(ref Collection<GroupModel> groupList)
        {
            groupList = new Collection<GroupModel>(Rows<GroupModel>("groups.csv").ToList());
            return (int)RESULT.S_OK;
        }

        public int GetSequenceList(ref Collection<SequenceModel> sequenceList)
        {
            sequenceList = new Collection<SequenceModel>(Rows<SequenceModel>("sequences.csv").ToList());
            return (int)RESULT.S_OK;
        }

        private IEnumerable<T> Rows<T>(string file) where T : new()
        {
            string[] lines = File.ReadAllLines(Path.Combine(_dataDir, file));
            PropertyInfo[] columns = lines[0].Split(',').Select(name => typeof(T).GetProperty(name)).ToArray();
            return lines.Skip(1).Select(line =>
            {
                T row = new T();
                string[] fields = line.Split(',');
                for (int i = 0; i < columns.Length; i++)
                {
                    columns[i].SetValue(row, Convert.ChangeType(fields[i], columns[i].PropertyType));
                }
                return row;
            });
        }
    }
}
