public enum TASK_STATE
{
	/// <summary>
	/// None is -1, so UnAccepted gets 0 and is the default value.
	/// </summary>
	None = -1,
	UnAccepted,
	Accepted,
	Finished,
	Completed,
	// Not yet accepted: available from its trigger NPC.
	Avaliable = UnAccepted,
	UnCompleted = UnAccepted
}
