/*
 * Exercises the customer notification SOAP service: filtered reads, inserts and updates from lists
 * of notification records, and event-name lookups. Dto builds one record in the namespace bound by
 * Dc, so insert and update bodies are Dto calls inside a wrapper; asserts check the returned flag
 * and the captured SQL.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>060_PelroRioServicesCustomerNotifica: the customer notification service (SOAP), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class CustomerNotificationTests
    {
        private const string Part = "060_PelroRioServicesCustomerNotifica";
        /// <summary>
        /// Binds the prefix a that every element written by Dto uses; the wrapper element carries
        /// it so the records inside can use it.
        /// </summary>
        private const string Dc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.Customer_Notification\"";
        private readonly BackEndFixture _b;

        public CustomerNotificationTests(BackEndFixture b)
        {
            _b = b;
        }

        private (int Status, string Body) Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address(Part, "Customer_Notification"), "ICustomer_Notification", operation, body);
            return ((int)status, answer);
        }

        /// <summary>
        /// Elements are in alphabetical order, the default order of a data contract. evt is
        /// inserted raw, so callers pass a whole Event element or an empty string to leave it out;
        /// srNo defaults to 4.
        /// </summary>
        private static string Dto(string name, string evt, string srNo = "4")
        {
            return "<a:DC_Customer_Notification><a:Corporate_Action>Coupon</a:Corporate_Action><a:Created_At>2026-03-05</a:Created_At><a:Created_By>u1</a:Created_By>"
                + "<a:Customer_ID>11</a:Customer_ID><a:Customer_Name>" + name + "</a:Customer_Name>" + evt
                + "<a:Sr_No>" + srNo + "</a:Sr_No><a:Updated_At>2026-03-06</a:Updated_At><a:Updated_By>u2</a:Updated_By></a:DC_Customer_Notification>";
        }

        // The notifications kept by customer and corporate action; a blank one of the two filters nothing.
        [Fact]
        public void NotificationData_IsFilteredByCustomerAndEvent()
        {
            _b.Rows("Customer_Notification", "Customer_Name,Corporate_Action,Sr_No", "O'Hara,Coupon,1", "O'Hara,Split,2", "Lee,Coupon,3");

            string body = Call("GetCustomer_Notification_data", "<Customer_Name>O'Hara</Customer_Name><Event_Name>Coupon</Event_Name>").Body;
            Assert.Contains("Sr_No>1<", body);
            Assert.DoesNotContain("Sr_No>2<", body);
            Assert.DoesNotContain("Sr_No>3<", body);
            // The apostrophe in the name is doubled in the SQL literal, and the customer filter is
            // added as an AND condition.
            Assert.Contains("AND Customer_Name = 'O''Hara'", _b.SqlOutput);

            // With a blank name only the event filters: Coupon rows 1 and 3 come back, Split row 2
            // does not.
            body = Call("GetCustomer_Notification_data", "<Customer_Name></Customer_Name><Event_Name>Coupon</Event_Name>").Body;
            Assert.Contains("Sr_No>1<", body);
            Assert.Contains("Sr_No>3<", body);
            Assert.DoesNotContain("Sr_No>2<", body);
        }

        [Fact]
        public void Insert_WritesARowEachAndFailsOnAMissingValue()
        {
            // Two records in one request; the second name holds an apostrophe, which must appear
            // doubled in the SQL.
            var (status, body) = Call("Get_InsertCustomerNotification", "<Dto " + Dc + ">" + Dto("Ann", "<a:Event>E1</a:Event>") + Dto("Bo'b", "<a:Event>E2</a:Event>") + "</Dto>");

            Assert.Equal(200, status);
            Assert.Contains("Get_InsertCustomerNotificationResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("'Ann'", sql);
            Assert.Contains("'Bo''b'", sql);
            Assert.Contains("'E2'", sql);

            // An empty list is not an error: the operation answers false in a normal reply.
            Assert.Contains("Result>false<", Call("Get_InsertCustomerNotification", "<Dto " + Dc + "/>").Body);
            // A row without its event fails the insert.
            (status, body) = Call("Get_InsertCustomerNotification", "<Dto " + Dc + ">" + Dto("Ann", "") + "</Dto>");
            // The record built without an Event element makes the operation fail with status 500
            // instead of returning false.
            Assert.Equal(500, status);
        }

        // The update sets the row of the customer and serial number, one UPDATE a row.
        [Fact]
        public void Update_SetsTheRowOfTheCustomerAndSerialNumber()
        {
            // Both records are for Ann but differ in serial number, 11 and 12, and in event.
            var (status, body) = Call("Get_UpdateCustomerNotification", "<Dto " + Dc + ">" + Dto("Ann", "<a:Event>E9</a:Event>", "11") + Dto("Ann", "<a:Event>E8</a:Event>", "12") + "</Dto>");

            Assert.Equal(200, status);
            Assert.Contains("Result>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains(",Event = 'E9'", sql);
            Assert.Contains(",Event = 'E8'", sql);
            Assert.Contains("Customer_Name = 'Ann'", sql);
            // Each serial appears exactly once, which shows one UPDATE per record, keyed by its
            // serial.
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(sql, "Sr_No = '11'"));
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(sql, "Sr_No = '12'"));
        }

        [Fact]
        public void EventNames_AllAndFiltered()
        {
            _b.Rows("event_master", "Event_Name", "Coupon", "Split");

            string all = Call("Get_Event_Name", "").Body;
            Assert.Contains("Event_Name>Coupon<", all);
            Assert.Contains("Event_Name>Split<", all);

            string one = Call("Get_Event_Name_Filter", "<Event_Name>Split</Event_Name>").Body;
            Assert.Contains("Event_Name>Split<", one);
            // Coupon missing from the filtered answer shows the name is applied as a filter.
            Assert.DoesNotContain("Coupon", one);
        }
    }
}
