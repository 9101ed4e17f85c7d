
/// <summary>
/// Shop tabs: 0 store, 1 deals, 2 boost, 3 free.
/// </summary>
public enum ShopTabProperites
{
    Featured = 0,
    FreeLives = 3
}
