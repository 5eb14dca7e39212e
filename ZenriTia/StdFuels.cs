/*
 * Built-in fuels, fins, gills and waste gases; the input forms list them before the rows of
 * Fuel.xml, FinData.xml, GillData.xml and GasData.xml. Row 0 of each table is the default.
 */

namespace ZenriTia
{
    public class StdFuels
    {
        // LIQUID/SOLID: name, type, C, H, N, O, S, H2O, Ash (% by weight), GCV kcal/kg.
        // GAS: name, type, CH4, C2H4, C2H6, C3H6, C3H8, C4H10, C5H12, C6H6, H2, CO, H2S, H2O,
        // SO2, CO2, N2, O2 (% by volume), GCV kcal/kg
        public string[,] StdFuelData = {
            { "Furnace Oil", "LIQUID", "84", "12", "0.5", "1.5", "1.5", "0.5", "0", "10000", null, null, null, null, null, null, null, null, null },
            { "Light Diesel Oil", "LIQUID", "86", "13.5", "0", "0", "0.5", "0", "0", "10700", null, null, null, null, null, null, null, null, null },
            { "Indian Coal", "SOLID", "41.11", "2.76", "1.22", "9.89", "0.41", "5.98", "38.63", "4000", null, null, null, null, null, null, null, null, null },
            { "Natural Gas", "GAS", "93.9", "0", "3.2", "0", "0.7", "0.4", "0", "0", "0", "0", "0", "0", "0", "0.8", "1", "0", "12678" } };

        // name, type, fin height, fin thickness (mm), fins per metre, root OD, tube OD (mm)
        public string[,] StdFinData = {
            { "Solid 50.8 OD 19 x 1.2 x 197", "SOLID", "19", "1.2", "197", "50.8", "50.8" },
            { "Solid 38.1 OD 12.7 x 1 x 236", "SOLID", "12.7", "1", "236", "38.1", "38.1" } };

        // name, type, gill height, gill thickness (mm), gills per metre, root OD, steel tube OD (mm)
        public string[,] StdGillData = {
            { "CI Gill on 44.5 OD Tube", "GILL", "28", "4", "100", "57", "44.5" },
            { "CI Gill on 38.1 OD Tube", "GILL", "25", "4", "100", "50", "38.1" } };

        // name, basis, SO2, SO3, O2, N2, H2O, CO, CO2, H2 (% by the basis)
        public string[,] StdGasData = {
            { "Gas Turbine Exhaust", "VOLUME", "0", "0", "15", "75", "7", "0", "3", "0" },
            { "Diesel Engine Exhaust", "VOLUME", "0", "0", "12", "77", "6", "0", "5", "0" },
            { "Sulphur Burner Gas", "VOLUME", "10", "0", "11", "79", "0", "0", "0", "0" },
            { "Clinker Cooler Air", "WEIGHT", "0", "0", "23.2", "76.8", "0", "0", "0", "0" } };
    }
}
