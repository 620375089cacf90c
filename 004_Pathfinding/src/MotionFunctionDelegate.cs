/// <summary>
/// Function point of a motion: the function name from the motion table and its factor.
/// </summary>
public delegate void MotionFunctionDelegate(string function, float factor);
