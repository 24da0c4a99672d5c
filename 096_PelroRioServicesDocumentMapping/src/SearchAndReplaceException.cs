/*
 * Declares an exception type whose only constructor takes a message and passes it on to Exception.
 */
namespace PelroRio.Services.DocumentMapping
{
  using System;
  using System.ServiceModel;

  internal class SearchAndReplaceException : Exception
  {
    public SearchAndReplaceException(string message) : base(message)
    {
    }
  }
}
