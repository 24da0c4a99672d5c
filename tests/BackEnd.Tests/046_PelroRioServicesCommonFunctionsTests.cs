/*
 * Exercises the common functions service over plain HTTP GETs. Each GET carries one JSON request
 * object, escaped, as the value of the query parameter the operation names. Tests seed dealer,
 * book and group tables, then check that the JSON answer holds only the rows of the requested
 * entity and activation flag. They also check that the SQL text in the fixture's SqlOutput binds
 * the search text wrapped in percent signs for LIKE. The dealer search is run three ways: by name,
 * by staff id, and in the LRC mode that joins the login to RM map.
 */
using System;
using System.Net;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// 046_PelroRioServicesCommonFunctions: the common functions service, as the host hosts it. Its operations are GETs
    /// whose request object is url-encoded JSON in the query string, named by the parameter.
    /// </summary>
    [Collection("BackEnd")]
    public class CommonFunctionsTests
    {
        /// <summary>
        /// Folder name that Address combines with the service name to build the base URL.
        /// </summary>
        private const string Part = "046_PelroRioServicesCommonFunctions";
        private readonly BackEndFixture _b;

        public CommonFunctionsTests(BackEndFixture b)
        {
            _b = b;
        }

        private string Get(string operation, string parameter, string json)
        {
            // A new WebClient per call, disposed after the download. DownloadString throws
            // WebException on an error status, so these tests fail on a failed call instead of
            // reading its body.
            using (var client = new WebClient())
                return client.DownloadString(_b.Address(Part, "CommonFunctions") + "/" + operation + "?" + parameter + "=" + Uri.EscapeDataString(json));
        }

        [Fact]
        public void Get_RM_List_From_SelectedRM_ListsTheActiveDealersOfTheEntityByName()
        {
            // D1 has flag 0 in entity 1. D2 matches the name but has flag 1, and D3 has flag 0 but
            // entity 2, so only D1 may come back.
            _b.Rows("DealerDetails", "DealerId,DealerName,PhoneNumber,BookName,StaffId,DealerActivationFlag,Dealer_Entity_Id",
                "D1,Bob Tan,6512345678,SG Book,S77,0,1", "D2,Bobby Lim,6587654321,HK Book,S78,1,1", "D3,Bob Ng,85212345678,HK Book,S79,0,2");

            // RMName Bob is bound as %Bob%, which also matches Bobby Lim, so D2 is kept out by its
            // flag and not by its name.
            string body = Get("Get_RM_List_From_SelectedRM", "oDC_GetRMListFromSelectedRMParam",
                "{\"LoginID\":\"alice\",\"RMName\":\"Bob\",\"EntityId\":\"1\",\"DCDSEN_UseLRBasedMainRM\":\"\",\"I_strSearch_By\":\"Name\",\"Mode\":0,\"Query\":\"\"}");

            Assert.Contains("\"DealerName\":\"Bob Tan\"", body);
            Assert.Contains("\"PhoneNumber\":\"6512345678\"", body);
            Assert.Contains("\"StaffId\":\"S77\"", body);
            Assert.DoesNotContain("D2", body);
            Assert.DoesNotContain("D3", body);
            string sql = _b.SqlOutput;
            Assert.Contains("AND DD.DealerName LIKE  @RMName", sql);
            Assert.Contains("@EntityId=1 @RMName=%Bob%", sql);
        }

        [Fact]
        public void Get_RM_List_From_SelectedRM_ByStaffId_BindsTheSearchTextThatItsFilterReads()
        {
            _b.Rows("DealerDetails", "DealerId,DealerName,StaffId,DealerActivationFlag,Dealer_Entity_Id", "D1,Bob Tan,S77,0,1");

            // I_strSearch_By is sent as " staffid " with spaces and lower case, yet the staff id
            // filter is expected. So the choice of filter must ignore surrounding spaces and case.
            string body = Get("Get_RM_List_From_SelectedRM", "oDC_GetRMListFromSelectedRMParam",
                "{\"LoginID\":\"alice\",\"RMName\":\"S7\",\"EntityId\":\"1\",\"DCDSEN_UseLRBasedMainRM\":\"\",\"I_strSearch_By\":\" staffid \",\"Mode\":0,\"Query\":\"\"}");

            Assert.Contains("\"StaffId\":\"S77\"", body);
            string sql = _b.SqlOutput;
            // In this mode the text is bound to @I_strSearch_Text rather than @RMName, matching
            // the parameter the DM.Misc5 filter reads.
            Assert.Contains("AND DM.Misc5 LIKE @I_strSearch_Text", sql);
            Assert.Contains("@I_strSearch_Text=%S7%", sql);
        }

        [Fact]
        public void Get_RM_List_From_SelectedRM_LRC_ListsTheDealersMappedToTheLoginByRMID()
        {
            _b.Rows("DealerDetails", "DealerId,DealerName,DealerActivationFlag,Dealer_Entity_Id", "D1,Bob Tan,0,1");

            // Mode 1 with DCDSEN_UseLRBasedMainRM set to LRC switches to the login to RM map.
            // There RMName R12 is matched against RM_ID instead of the dealer name, and LoginID is
            // bound as well.
            string body = Get("Get_RM_List_From_SelectedRM", "oDC_GetRMListFromSelectedRMParam",
                "{\"LoginID\":\"alice\",\"RMName\":\"R12\",\"EntityId\":\"1\",\"DCDSEN_UseLRBasedMainRM\":\"LRC\",\"I_strSearch_By\":\"\",\"Mode\":1,\"Query\":\"\"}");

            Assert.Contains("\"DealerName\":\"Bob Tan\"", body);
            string sql = _b.SqlOutput;
            Assert.Contains("..Login_RM_Map LRM with (nolock)", sql);
            Assert.Contains("AND LRM.RM_ID like @RMName", sql);
            Assert.Contains("@LoginID=alice @EntityId=1 @RMName=%R12%", sql);
        }

        [Fact]
        public void GetBookDetails_ListsTheActiveBooksOfTheEntity()
        {
            // B1 alone has both flag 0 and entity 1. B2 is dropped by its flag, B3 by its entity.
            _b.Rows("BookDetails", "BookId,BookName,BookActivationFlag,Book_Entity_Id", "B1,FX Book,0,1", "B2,FX Old,1,1", "B3,FX HK,0,2");

            string body = Get("GetBookDetails", "oDC_GetBookDetailsParam", "{\"EntityId\":\"1\",\"SearchText\":\"FX\"}");

            Assert.Contains("\"BookId\":\"B1\",\"BookName\":\"FX Book\"", body);
            Assert.DoesNotContain("B2", body);
            Assert.DoesNotContain("B3", body);
            Assert.Contains("AND BookName like @BOOK", _b.SqlOutput);
            Assert.Contains("@I_strEntityId=1 @BOOK=%FX%", _b.SqlOutput);
        }

        [Fact]
        public void Get_RM_GroupList_From_SelectedRM_ListsTheGroupsOfTheEntity()
        {
            _b.Rows("RM_group_master", "RMGroupName,RMGroupKey,RM_Entity_Id", "Private Bank,PB,1", "Retail,RT,2");

            string body = Get("Get_RM_GroupList_From_SelectedRM", "oDC_GetRMGroupListFromSelectedRMParam",
                "{\"LoginID\":\"alice\",\"RMGroupName\":\"Priv\",\"RMGroupKey\":\"\",\"EntityId\":\"1\",\"I_strSearch_By\":\"\",\"Mode\":0}");

            // Equal on the whole body pins the answer to exactly one object, with RMGroupKey
            // written before RMGroupName. Retail, in entity 2, must be absent.
            Assert.Equal("[{\"RMGroupKey\":\"PB\",\"RMGroupName\":\"Private Bank\"}]", body);
            Assert.Contains("@LoginID=alice @EntityId=1 @RMGroupName=%Priv%", _b.SqlOutput);
        }
    }
}
