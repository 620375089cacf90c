/// <summary>
/// Hero type of a battle unit: 1 hero tables, 2 monster tables; HTT_LOCAL marks a unit built on the client.
/// </summary>
public enum eHeroTemplateType
{
	HTT_LOCAL = 0,
	HTT_PLAYER = 1,
	HTT_MONSTER = 2
}
