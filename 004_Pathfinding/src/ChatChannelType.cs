/// <summary>
/// Chat channel byte; 4 carries the union (force) chat, as SocialMsgManager files it.
/// </summary>
public enum ChatChannelType
{
	UnionChannel = 4
}
