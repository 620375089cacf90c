public enum TASK_STATE
{
	/// <summary>
	/// None is -1, so UnAccepted gets 0 and is the default value.
	/// </summary>
	None = -1,
	UnAccepted,
	Accepted,
	Finished,
	Completed
}
