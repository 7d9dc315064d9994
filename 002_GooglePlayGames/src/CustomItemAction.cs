/// <summary>
/// Base for item actions whose Do takes an optional argument, which is null by default.
/// </summary>
public abstract class CustomItemAction : AObject {

    public abstract void Do(object obj = null);

}
