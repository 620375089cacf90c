/// <summary>
/// Parsed from one Asset element of the LoadAsset config; IsCache false means the loader skips it.
/// </summary>
public class Asset
{
    //资源名
    public string Name;
    //资源类型
    public string AType;
    //资源Bundle信息
    public string Path;
    public string Bundle;
    //资源所在关卡
    public string Module;
    //是否缓存
    public bool IsCache;
}

/// <summary>
/// Keyed by BundleID; only the first entry per BundleID is kept when parsing.
/// </summary>
public class Dependence
{
    //Bundle id
    public string BundleID;
    //依赖的资源Id
    public string DependenceID;
    //是否缓存
    public bool IsCache;
}
