namespace PelroRio.SVCLib.Core.DB
{
  public sealed class PELRORIO_DB_FACTORY
  {
    private PELRORIO_DB_FACTORY()
    {
    }

    /// <summary>
    /// A new PELRORIO_DB_FACTORY_TRADITIONAL is created on every call; the local is always null, so
    /// nothing is cached between calls.
    /// </summary>
    public static IFinIQDBFactory CreateFactory()
    {
      IFinIQDBFactory oIoFactory = null;
      if (oIoFactory == null)
      {
        oIoFactory = new PELRORIO_DB_FACTORY_TRADITIONAL();
      }
      return oIoFactory;
    }
  }
}
