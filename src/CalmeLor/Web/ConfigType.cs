namespace CalmeLor.Web
{
    /// <summary>
    /// ReadWriteConfig 读写的配置文件
    /// </summary>
    public enum ConfigType
    {
        web = 0
    }
}
