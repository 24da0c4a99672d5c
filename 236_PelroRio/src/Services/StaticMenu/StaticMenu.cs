/*
 * Reads menu items through the Static_Menu provider and returns them as a Static_Menu_Table array,
 * with the ToList extension mapping the rows of the returned DataTable.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.Data;
using PelroRio.Services.DB_Provider.Static_Menu;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.DataContracts.StaticMenu;

namespace PelroRio.Services.StaticMenu
{
    public class StaticMenu : IStaticMenu
    {
        Static_Menu oStatic_Menu = new Static_Menu();


        #region "To get the menu items"
        /// <summary>
        /// To get the menu items from database
        /// </summary>
        /// <returns>menu items</returns>
        public Static_Menu_Table[] Get_Static_Menu()
        {
            DataTable goDatatable = null;
            try
            {
                goDatatable = oStatic_Menu.DB_GetMenuItems();
                // A null table and a table with no rows both give null, so callers must test for
                // null rather than for an empty array.
                if (goDatatable != null)
                {
                    if (goDatatable.Rows.Count > 0)
                    {
                        return goDatatable.ToList<Static_Menu_Table>().ToArray();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception Ex)
            {
                // Only the innermost exception's message reaches the client, wrapped in a
                // FaultException.
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }
        #endregion
    }
}
