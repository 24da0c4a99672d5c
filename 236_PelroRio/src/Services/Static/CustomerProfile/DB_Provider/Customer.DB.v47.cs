/*
 * Declares CustomerFilter, a class with no fields, properties or methods.
 */
namespace PelroRio.Services.Static.CustomerProfile.DB_Provider {

  public class CustomerFilter {

  }
}
