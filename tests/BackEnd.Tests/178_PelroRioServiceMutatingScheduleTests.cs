/*
 * Drives three SOAP operations of the mutating schedule service through the shared fixture: each
 * test seeds the rows a stored procedure answers with, where it reads any, calls the operation
 * through Call, then checks both the SOAP answer and the procedure call, with its parameters,
 * recorded in the fixture's SQL output. The collection attribute groups the class with the other
 * back-end test classes so they run one after another rather than in parallel.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>178_PelroRioServiceMutatingSchedule: the mutating schedule service (MutatingSchedule, SOAP), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class MutatingScheduleTests
    {
        private readonly BackEndFixture _b;

        public MutatingScheduleTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Fails the test unless the service answers HTTP 200, and passes the answer text as the
        /// message so a SOAP fault shows in the failure.
        /// </summary>
        private string Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("178_PelroRioServiceMutatingSchedule", "MutatingSchedule"), "IMutatingSchedule", operation, body);
            Assert.True(200 == (int)status, answer);
            return answer;
        }

        [Fact]
        public void FillFieldDddl_ListsTheNotesScheduledFields()
        {
            _b.Rows("usp_Get_FieldName_for_MutatingSchedule", "fieldname,field_display_name", "Coupon,Coupon rate");

            string body = Call("FillFieldDddl", "<noteMasterId>42</noteMasterId>");

            Assert.Contains("field_display_name>Coupon rate<", body);
            Assert.Contains("usp_Get_FieldName_for_MutatingSchedule @Note_Master_Id=42", _b.SqlOutput);
        }

        [Fact]
        public void FillGridMutationSchedule_MapsTheFieldsSchedule()
        {
            _b.Rows("usp_Get_MutationSchedule_Table", "uml_id:int,uml_new_value:decimal,uml_udf_field", "7,1.5,Coupon");

            // The field name is sent padded with spaces, and the recorded call shows
            // @UDFField=Coupon, so the service trims it before passing it on.
            string body = Call("FillGridMutationSchedule", "<noteMasterID>42</noteMasterID><fieldName> Coupon </fieldName>");

            Assert.Contains("uml_id>7<", body);
            Assert.Contains("uml_new_value>1.5<", body);
            Assert.Contains("usp_Get_MutationSchedule_Table @NoteMasterID=42 @UDFField=Coupon", _b.SqlOutput);
        }

        [Fact]
        public void UpdateMutatingScheduleTable_SendsTheNewValue()
        {
            string body = Call("UpdateMutatingScheduleTable", "<UML_ID>7</UML_ID><newValue>2.25</newValue><updatedBy>ops</updatedBy>");

            Assert.Contains(">true<", body);
            Assert.Contains("usp_Update_MutationSchedule_Table @UML_ID=7 @NewValue=2.25 @UpdatedBy=ops", _b.SqlOutput);
        }
    }
}
