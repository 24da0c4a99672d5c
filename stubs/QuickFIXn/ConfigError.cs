// Part of the QuickFIX/n replacement (see QuickFIXn.cs): a fault in a settings file.
namespace QuickFix
{
    public class ConfigError : QuickFIXException
    {
        public ConfigError(string message) : base(message) { }
    }
}
