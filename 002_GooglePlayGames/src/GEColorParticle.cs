/// <summary>
/// Marks a piece of a geometry emitter whose renderer GEColorComponent tints.
/// </summary>
public class GEColorParticle : AObject
{
}
