/// <summary>
/// Holds one dungeon log entry: its raw text and parsed time.
/// </summary>
public class ForceFubenLog{
	public int m_Time;
	public string m_Content;
	
	public ForceFubenLog(){
	}
}
