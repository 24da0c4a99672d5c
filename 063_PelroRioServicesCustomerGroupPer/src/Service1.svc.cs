/*
 * A sample service: GetData wraps a number in a sentence, and GetDataUsingDataContract rejects
 * null and changes the text when the flag is set.
 */
using PelroRio.Services.CustomerGroupPermission.ServiceContract;
using System;
using System.ServiceModel;

namespace PelroRio.Services.CustomerGroupPermission
{
    public class Service1 : IService1
    {
        public string GetData(int value)
        {
            return string.Format("You entered: {0}", value);
        }

        public CompositeType GetDataUsingDataContract(CompositeType composite)
        {
            if (composite == null)
            {
                throw new ArgumentNullException("composite");
            }
            if (composite.BoolValue)
            {
                // With the default values, "Hello " becomes "Hello Suffix".
                composite.StringValue += "Suffix";
            }
            return composite;
        }
    }
}
