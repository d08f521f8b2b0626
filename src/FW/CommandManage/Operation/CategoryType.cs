/*
 * Command categories, whose names PermissionController looks up in configuration.
 */
namespace Lorvolin.Bus.Asx.FW.CommandManage.Operation
{
    public enum CategoryType { DEFAULT }
}
