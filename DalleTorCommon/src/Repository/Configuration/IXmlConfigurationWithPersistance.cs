namespace DalleTor.Repository.Configuration
{
    /// <summary>
    /// A configuration that its repository reads and writes as a list of T.
    /// </summary>
    public interface IXmlConfigurationWithPersistance<T> where T : IXmlConfiguration
    {
    }
}
