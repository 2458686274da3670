/*
 * Plain data record tying a scenario id to its activation settings.
 */
namespace TelleVia
{
    public class Scenario
    {
        public int scenarioId { get; set; }
        public ScenarioActivation activation { get; set; }
        public ScenarioActivable activable { get; set; }
    }
}
