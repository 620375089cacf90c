/*
 * Four heuristic optimization modes, with None at 0 as the default, then Random, RandomSpreadOut
 * and Custom.
 */
namespace Pathfinding
{
	public enum HeuristicOptimizationMode
	{
		None,
		Random,
		RandomSpreadOut,
		Custom
	}
}
