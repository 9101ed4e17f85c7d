
/// <summary>
/// Collection item types of a collect mission; 0 collects coins.
/// </summary>
public enum CALVILIO_CollectionInnerType
{
    Coin = 0
}
