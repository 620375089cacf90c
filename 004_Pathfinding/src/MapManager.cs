/// <summary>
/// Holds one public level id, clickLevelID, for other code to set and read.
/// </summary>
public  class  MapManager
{
    public int clickLevelID;
    public MapManager()
    {
        
    }

}
