/// <summary>
/// The local axis that RotorScript spins about.
/// </summary>
public enum Axis
{
    X,
    Y,
    Z
}
