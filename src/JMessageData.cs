/// <summary>
/// Holds a text string together with float start and end times.
/// </summary>
public class JMessageData {
	public string str;
	public float startTime;
	public float endTime;
}
