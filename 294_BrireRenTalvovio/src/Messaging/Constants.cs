using System;

namespace BrireRen.Talvovio.Messaging
{
  /// <summary>
  /// class <code>Constants</code> stores all kinds of exceptional information.
  /// </summary>
  internal class Constants
  {
    /// <summary><code>ErrorNullParameter</code></summary>
    public const String ErrorNullParameter = "Parameter ctxProps cannot be null";

    /// <summary><code>Constants</code> empty constructor</summary>
    private Constants()
    {
    }
  };
}
