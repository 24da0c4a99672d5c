#region Directives
using System.Runtime.Serialization;
#endregion

namespace PelroRio.DataContracts.StaticMenu
{
   /// <summary>
   /// Holds the menu name and bitmap of a static menu entry.
   /// </summary>
   [DataContract(Name = "Static_Menu_Table")]
   public class Static_Menu_Table
   {
      #region Properties
      /// <summary>
      /// Optional members; absent elements come through as null.
      /// </summary>
      [DataMember(Name = "MenuName", Order = 1)]
      public string MenuName { get; set; } // MenuName 

      [DataMember(Name = "Bitmap", Order = 2)]
      public string Bitmap { get; set; } // Bitmap 
      #endregion
   }
}
