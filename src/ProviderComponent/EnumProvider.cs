namespace TubeBox.ProviderComponent
{
    /// <summary>
    /// ProviderManager.ProviderList is indexed by these values; LocalFile stays last, since it is
    /// no provider (files dropped on the converter).
    /// </summary>
    public enum EnumProvider
    {
        YouTube,
        Metacafe,
        GoogleVideo,
        RCMovie,
        YouPorn,
        MyVideo,
        RedTube,
        PornHub,
        LocalFile
    }
}
