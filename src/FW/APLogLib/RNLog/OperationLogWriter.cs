/*
 * Writes operation log lines through APLog.Write under the OperationLogFile key, as the operation
 * id, a space, then the details.
 */
namespace Lorvolin.Bus.Asx.FW.APLogLib.RNLog.Operation
{
    /// <summary>
    /// オペレーションログ出力
    /// </summary>
    public static class OperationLogWriter
    {
        public static void Write(string operationId, string details)
        {
            APLog.Write("OperationLogFile", operationId + " " + details);
        }
    }
}
