/*
 * Grants a command category only when its enum name appears in the comma-separated
 * PermittedCommandCategories setting; names match exactly, so a space after a comma keeps that
 * category from matching.
 */
using System.Configuration;
using System.Linq;
using Lorvolin.Bus.Asx.FW.CommandManage.Operation;

namespace Lorvolin.Bus.Asx.FW.Account
{
    /// <summary>
    /// アカウントのコマンド権限
    /// </summary>
    public class PermissionController
    {
        public static PermissionController Instance { get; } = new PermissionController();

        public bool QueryCommandCategory(CategoryType category)
        {
            return ConfigurationManager.AppSettings["PermittedCommandCategories"].Split(',').Contains(category.ToString());
        }
    }
}
