/*
 * Sizes a circular tube bundle. It starts with a central row of int(0.8·√NoOfTubes) tubes and
 * widens that row by one tube per pass. On each pass it fills rows outward by chord length and
 * counts the tubes, stopping once the count reaches md.NoOfTubes. It then writes the outer tube
 * limit and shell inside diameter back to md. All the work happens in the constructor, and the
 * lists keep the last pass's layout.
 */
namespace ZenriTia
{
    using PRINOTRA;
    using System;
    using System.Collections;

    public class OTL
    {
        /// <summary>
        /// Half-chord length of each row, indexed by row distance from the centre. Index 0 is a
        /// placeholder and is never read.
        /// </summary>
        public ArrayList LenghtOfChord;
        public MechanicalDesignForm md;
        /// <summary>
        /// Index 0 is the central row. Index i is the row i vertical pitches away from it, counted
        /// for one half of the bundle only.
        /// </summary>
        public ArrayList NoOfTubesPerRow;
        public double VerticalPitch;

        public OTL(MechanicalDesignForm md)
        {
            this.md = md;
            if (md.PitchType.ToUpper().Trim() == "INLINE")
            {
                VerticalPitch = md.TubePitch;
            }
            else
            {
                // For any pitch type other than INLINE, rows are spaced 0.866 times the tube
                // pitch.
                VerticalPitch = (0.866 * md.TubePitch);
            }
            NoOfTubesPerRow = new ArrayList();
            LenghtOfChord = new ArrayList();
            // Starting guess for the centre row, e.g. 400 tubes gives int(0.8·20) = 16. The first
            // pass raises it to 17 before any counting.
            NoOfTubesPerRow.Add((int) (0.8 * Math.Pow(md.NoOfTubes, 0.5)));
            Console.WriteLine("NoOfTubesPerRow[0]=" + NoOfTubesPerRow[0]);
            LenghtOfChord.Add(0);
            double tubesInRow = 10.0;
            int totalTubes = 0;
            int totalTubes1 = 0;
            int totalTubes2 = 0;
            do
            {
                tubesInRow = 10.0;
                totalTubes = 0;
                Console.WriteLine("41");
                Console.WriteLine(NoOfTubesPerRow.Count);
                Console.WriteLine("1Count,Value=" + NoOfTubesPerRow.Count + "-" + NoOfTubesPerRow[NoOfTubesPerRow.Count - 1]);
                NoOfTubesPerRow.Insert(0, ((int) NoOfTubesPerRow[0]) + 1);
                Console.WriteLine("2Count,Value=" + NoOfTubesPerRow.Count + "-" + NoOfTubesPerRow[NoOfTubesPerRow.Count - 1]);
                NoOfTubesPerRow.RemoveRange(1, NoOfTubesPerRow.Count - 1);
                // Leaves exactly one element, so LenghtOfChord[i] stays aligned with
                // NoOfTubesPerRow[i] as rows are added.
                LenghtOfChord.RemoveRange(0, LenghtOfChord.Count - 1);
                Console.WriteLine("3Count,Value0=" + NoOfTubesPerRow.Count + "-" + NoOfTubesPerRow[0]);
                // A large starting value so the loop condition passes for i = 1 before the real
                // diameter is set.
                double bundleDiameter = 1000.0;
                for (int i = 1; (tubesInRow > 2.0) && ((i * this.VerticalPitch) < (bundleDiameter / 2.0)); i++)
                {
                    bundleDiameter = ((int) NoOfTubesPerRow[0] - 1) * md.TubePitch;
                    // Half-chord at height i·VerticalPitch in a circle of diameter bundleDiameter.
                    // For example, 17 centre tubes at pitch 25 give D = 400, and row 1 has L =
                    // √(40000 − 625) ≈ 198.4.
                    LenghtOfChord.Add(Math.Pow(((bundleDiameter * bundleDiameter) / 4.0) - ((i * this.VerticalPitch) * (i * this.VerticalPitch)), 0.5));
                    Console.WriteLine("i,D1,LenghtOfChord=" + i + "-" + bundleDiameter + "-" + LenghtOfChord[i]);
                    tubesInRow = (2.0 * ((double) LenghtOfChord[i])) / md.TubePitch;
                    // 2·198.4/25 = 15.87 truncates to 15, plus 1 gives 16 tubes.
                    tubesInRow = ((int) tubesInRow) + 1;
                    Console.WriteLine("tempN,NoOfTubesPerRow[i-1]=" + tubesInRow + "-" + NoOfTubesPerRow[i - 1]);
                    // INLINE rows keep the previous row's parity: 17 − 16 is odd, so the row drops
                    // to 15. Other layouts force the parity to alternate instead.
                    if (md.PitchType.ToUpper().Trim() == "INLINE")
                    {
                        if (Math.IEEERemainder((int) NoOfTubesPerRow[i - 1] - tubesInRow, 2.0) != 0.0)
                        {
                            Console.WriteLine("Reminder=0");
                            tubesInRow -= 1.0;
                        }
                    }
                    else if (Math.IEEERemainder((int) NoOfTubesPerRow[i - 1] - tubesInRow, 2.0) == 0.0)
                    {
                        Console.WriteLine("Reminder=0");
                        tubesInRow -= 1.0;
                    }
                    NoOfTubesPerRow.Add((int) tubesInRow);
                    Console.WriteLine("i,LenghtOfChord,NoOfTubesPerRow=" + i + "-" + LenghtOfChord[i] + "-" + NoOfTubesPerRow[i]);
                }
                Console.WriteLine("Array count-" + NoOfTubesPerRow.Count);
                for (int j = 1; j < NoOfTubesPerRow.Count; j++)
                {
                    totalTubes += (int) NoOfTubesPerRow[j];
                }
                // Rows above and below the centre are mirror images, so each off-centre row counts
                // twice.
                totalTubes = (totalTubes * 2) + ((int) NoOfTubesPerRow[0]);
                Console.WriteLine("TotalNoOfTubes=" + totalTubes);
                if (md.BoilerType.ToUpper() == "INTEGRALSTEAMSPACE")
                {
                    totalTubes1 = 0;
                    totalTubes2 = 0;
                    for (int k = 1; k < NoOfTubesPerRow.Count; k++)
                    {
                        totalTubes1 += (int) NoOfTubesPerRow[k];
                    }
                    totalTubes1 = (totalTubes1 * 2) + ((int) NoOfTubesPerRow[0]);
                    Console.WriteLine("TotalNoOfTubes1=" + totalTubes1);
                    double steamSpacePercent = md.SteamSpacePercent;
                    Console.WriteLine("x=" + steamSpacePercent);
                    // Full chord at the steam-space boundary, which lies (0.5 − x/100)·D from the
                    // centre.
                    double steamChordLength = 2.0 * Math.Pow(((bundleDiameter * bundleDiameter) / 4.0) - Math.Pow((0.5 - (steamSpacePercent / 100.0)) * bundleDiameter, 2.0), 0.5);
                    Console.WriteLine("D1,Lr=" + bundleDiameter + "-" + steamChordLength);
                    for (int m = 1; m < NoOfTubesPerRow.Count; m++)
                    {
                        totalTubes2 += (int) NoOfTubesPerRow[m];
                    }
                    // Counts one full half plus the centre row.
                    totalTubes2 += (int) NoOfTubesPerRow[0];
                    Console.WriteLine("i,LenghtOfChord[1]=" + LenghtOfChord[1]);
                    // From the other half, adds only the rows whose full chord is wider than the
                    // steam-boundary chord.
                    for (int n = 1; (n < NoOfTubesPerRow.Count) && (steamChordLength < (2.0 * ((double) LenghtOfChord[n]))); n++)
                    {
                        totalTubes2 += (int) NoOfTubesPerRow[n];
                        Console.WriteLine("i,TotalNoOfTubes2,Lr,L(i),NoOfTubesPerRow[i]=" + n + "-" + totalTubes2 + "-" + steamChordLength + "-" + LenghtOfChord[n] + "-" + NoOfTubesPerRow[n]);
                    }
                }
            }
            while (md.NoOfTubes > ((md.BoilerType.ToUpper() == "INTEGRALSTEAMSPACE") ? totalTubes2 : totalTubes));
            // Outer tube limit is the centre-row span between tube centres plus one tube diameter.
            md.OTL = (((int) NoOfTubesPerRow[0]) - 1) * md.TubePitch + md.TubeOD;
            md.ShellID = md.OTL + (2.0 * md.BreathingSpace);
        }
    }
}
