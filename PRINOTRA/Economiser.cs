using ZenriTia;

namespace PRINOTRA
{
    /// <summary>
    /// The fired boiler's economiser: EconomiserWG's sizing and rating, fed by the fired boiler's
    /// HeatLoad instead of the heat-recovery boiler.
    /// </summary>
    public class Economiser : EconomiserWG
    {
        public Economiser(HeatLoad HL, InputData Input, Gas gas, HeatTransferEcon HT, Combustion Comb, Water Wat)
            : base(Input, null, HL, gas, HT, Comb, Wat)
        {
        }
    }
}
