/*
 * Vertical text placement choices: Top, Center or Botom.
 */
namespace IntelligentPlanning.CustomControls
{
    public enum VerticleTextPosition
    {
        Top,
        Center,
        Botom
    }
}
