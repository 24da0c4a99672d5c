/*
 * Tests the event master SOAP service: the event list read ordered by name, the insert that first
 * checks for an existing name and code pair, and the batch update and delete. Call sends each
 * operation, and Events builds the DC_UpdateDelete list that the batch operations take.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>099_PelroRioServicesDocGenEventMaste: the event master service, as the host hosts it.</summary>
    [Collection("BackEnd")]
    [ClearRowsAfterTest]
    public class EventMasterTests
    {
        /// <summary>
        /// This data contract namespace binds the d: prefixed members of the DCUpdateDelete list.
        /// </summary>
        private const string D = "xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.DocGen.EventMaster\"";
        private readonly BackEndFixture _b;

        public EventMasterTests(BackEndFixture b)
        {
            _b = b;
        }

        private (int Status, string Body) Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("099_PelroRioServicesDocGenEventMaste", "EventMasterService"), "IEventMasterService", operation, body);
            return ((int)status, answer);
        }

        private static string Events(params int[] ids)
        {
            string list = "";
            // Each id yields one item with name E plus id and code C plus id; Events(4, 5) gives
            // E4/C4 and E5/C5.
            foreach (int id in ids) list += "<d:DC_UpdateDelete><d:EventId>" + id + "</d:EventId><d:EventName>E" + id + "</d:EventName><d:EventCode>C" + id + "</d:EventCode></d:DC_UpdateDelete>";
            return "<DCUpdateDelete " + D + ">" + list + "</DCUpdateDelete>";
        }

        [Fact]
        public void GetEventMasterDetails_AnswersTheEventsByName()
        {
            // EventCreatedAt is typed datetime so the answer serializes it with a time part, which
            // is T00:00:00 for a date-only value.
            _b.Rows("Event_Master", "EventId:int,EventName,EventCode,EventCreatedBy,EventCreatedAt:datetime", "3,Maturity,MAT,ops,2026-02-01");

            var (status, body) = Call("GetEventMasterDetails", "");

            Assert.True(status == 200, body);
            Assert.Contains("EventCode>MAT<", body);
            Assert.Contains("EventCreatedAt>2026-02-01T00:00:00", body);
            Assert.Contains("ORDER BY EM.Event_Name ASC", _b.SqlOutput);
        }

        // An existing name and code pair answers EXISTS without an insert.
        [Fact]
        public void InsertNewEvent_InsertsOnlyANewPair()
        {
            _b.Rows("EVENT_MASTER", "Event_Id:int,Event_Code,Event_Name", "3,MAT,Maturity");
            var (status, exists) = Call("InsertNewEvent", "<EventName>Maturity</EventName><EventCode>MAT</EventCode><UserID>ops</UserID>");
            // Checked before the second call, so only the first call's SQL is in view; the seeded
            // pair makes it answer EXISTS without inserting.
            Assert.DoesNotContain("INSERT INTO", _b.SqlOutput);
            // Reseeding the table with only its header leaves it empty, so the next pair is new.
            _b.Rows("EVENT_MASTER", "Event_Id:int,Event_Code,Event_Name");
            var (_, inserted) = Call("InsertNewEvent", "<EventName>Issue</EventName><EventCode>ISS</EventCode><UserID>ops</UserID>");

            Assert.True(status == 200, exists);
            Assert.Contains("InsertNewEventResult>EXISTS<", exists);
            Assert.Contains("InsertNewEventResult>SUCCESS<", inserted);
            string sql = _b.SqlOutput;
            // The new id is the largest existing one plus 1, so an empty table gives 0 + 1 = 1.
            Assert.Contains("SELECT Isnull(Max(EM.Event_Id), 0) + 1", sql);
            Assert.Contains("@Created_By=ops", sql);
        }

        [Fact]
        public void UpdateAndDeleteEvents_SendOneStatementAnEvent()
        {
            // The update sends two events and the delete one, so the SQL must hold a statement for
            // each.
            var (status, updated) = Call("UpdateEvents", Events(4, 5));
            var (_, deleted) = Call("DeleteEvents", Events(6));

            Assert.True(status == 200, updated);
            Assert.Contains("UpdateEventsResult>true<", updated);
            Assert.Contains("DeleteEventsResult>true<", deleted);
            string sql = _b.SqlOutput;
            Assert.Contains("@EventId=4", sql);
            Assert.Contains("@EventName=E5", sql);
            // The delete parameter is @Event_Id, while the update uses @EventId.
            Assert.Contains("@Event_Id=6", sql);
        }
    }
}
