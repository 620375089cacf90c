/// <summary>
/// Base of the tables that DataManager builds on first access and drops on Reset. Unlike
/// DescContianer it does not register for the loading pass of InitConfig: it loads its table as
/// soon as it is created, so a getter that builds it hands out a filled container.
/// </summary>
public abstract class LazyDescContainer
{
    public abstract void Load();

    public LazyDescContainer()
    {
        Load();
    }
}
