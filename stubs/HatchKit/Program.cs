// Stand-in of the Hatch Kit program (see README): the add-in's modes 7, 8/24 and 23/25 start it.
// It reads the file the add-in hands it (a Revit .pat, or the add-in's curve file with ";HK:" lines),
// writes a Revit .pat computed from it next to the input, and records that file's path in the
// registry value the add-in reads back. It never registers itself as installed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using Microsoft.Win32;

namespace HatchKit
{
    internal static class Program
    {
        // Profile key of this install (HKEY_CURRENT_USER): id 1965927654 + the version that DetectInstalls
        // pairs with the newest year it looks for ("Hatch Kit 2020", "2020").
        private const string ProfileKey = @"Software\HatchKit\2020";

        // Registry value the add-in reads for the output file (id 1965917802).
        private const string OutputFileValue = "OutputFile";

        // Overrides ProfileKey (tests set it to the profile they give MainForm.selectedInstall).
        private const string ProfileVariable = "HATCHKIT_PROFILE";

        private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

        private static int Main(string[] args)
        {
            // The input file comes first; the options after it (/n, /e, /c, /r) change nothing here.
            string input = args.Length > 0 ? args[0] : null;
            if (string.IsNullOrWhiteSpace(input))
            {
                return 0;
            }
            try
            {
                List<Pattern> patterns = ReadInput(input);
                string output = OutputPath(input);
                WritePatterns(output, patterns);
                RecordOutput(output);
                return 0;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("Hatch Kit: " + ex.Message);
                return 1;
            }
        }

        private static List<Pattern> ReadInput(string path)
        {
            if (!File.Exists(path))
            {
                throw new InvalidDataException("input file not found: " + path);
            }
            List<Pattern> patterns = new List<Pattern>();
            Pattern current = null;
            string units = string.Empty;
            string type = string.Empty;
            double originX = 0d;
            double originY = 0d;
            int lineNumber = 0;
            foreach (string rawLine in File.ReadAllLines(path))
            {
                lineNumber++;
                string line = rawLine;
                int endMarker = line.IndexOf('\u001A');
                if (endMarker >= 0)
                {
                    line = line.Substring(0, endMarker);
                }
                line = line.Trim();
                if (line.Length == 0)
                {
                    continue;
                }
                string where = path + " line " + lineNumber + ": ";
                string upper = line.ToUpperInvariant();
                if (line[0] == '*')
                {
                    current = new Pattern();
                    int comma = line.IndexOf(',');
                    current.Name = (comma > 0 ? line.Substring(1, comma - 1) : line.Substring(1)).Trim();
                    current.Description = comma > 0 ? line.Substring(comma + 1).Trim() : string.Empty;
                    current.Units = units;
                    current.Type = type;
                    if (current.Name.Length == 0)
                    {
                        throw new InvalidDataException(where + "pattern without a name");
                    }
                    patterns.Add(current);
                }
                else if (upper.StartsWith(";%UNITS=", StringComparison.Ordinal))
                {
                    units = line.Substring(line.IndexOf('=') + 1).Trim();
                    if (current != null)
                    {
                        current.Units = units;
                    }
                }
                else if (upper.StartsWith(";%TYPE=", StringComparison.Ordinal))
                {
                    type = line.Substring(line.IndexOf('=') + 1).Trim();
                    if (current != null)
                    {
                        current.Type = type;
                    }
                }
                else if (upper.StartsWith(";%ORIGIN=", StringComparison.Ordinal))
                {
                    double[] point = ParseNumbers(line.Substring(line.IndexOf('=') + 1), 2, 2, where);
                    originX = point[0];
                    originY = point[1];
                }
                else if (upper.StartsWith(";HK:", StringComparison.Ordinal))
                {
                    double[] values = ParseNumbers(line.Substring(4), 8, 8, where);
                    values[1] -= originX;
                    values[2] -= originY;
                    RequirePattern(current, where).Grids.Add(CurveGrid(values, where));
                }
                else if (line[0] != ';')
                {
                    RequirePattern(current, where).Grids.Add(ParseNumbers(line, 5, int.MaxValue, where));
                }
            }
            if (patterns.Count == 0)
            {
                throw new InvalidDataException(path + ": no pattern (*name line) in the file");
            }
            foreach (Pattern pattern in patterns)
            {
                if (pattern.Grids.Count == 0)
                {
                    throw new InvalidDataException(path + ": pattern " + pattern.Name + " has no lines");
                }
            }
            return patterns;
        }

        private static Pattern RequirePattern(Pattern current, string where)
        {
            if (current == null)
            {
                throw new InvalidDataException(where + "pattern line before the *name line");
            }
            return current;
        }

        private static double[] ParseNumbers(string text, int minCount, int maxCount, string where)
        {
            string[] parts = text.Split(',');
            if (parts.Length < minCount || parts.Length > maxCount)
            {
                throw new InvalidDataException(where + "expected " + (minCount == maxCount ? minCount.ToString() : "at least " + minCount) + " numbers: " + text);
            }
            double[] values = new double[parts.Length];
            for (int index = 0; index < parts.Length; index++)
            {
                if (!double.TryParse(parts[index].Trim(), NumberStyles.Float, Invariant, out values[index]) || double.IsNaN(values[index]) || double.IsInfinity(values[index]))
                {
                    throw new InvalidDataException(where + "not a number: " + parts[index].Trim());
                }
            }
            return values;
        }

        // One ";HK:angle,x,y,length,Ux,Uy,Vx,Vy" line (x, y relative to the origin) as a grid line
        // "angle, x, y, shift, offset[, dash, -space]". length > 0: a segment that repeats with the tile;
        // 0: a continuous line; -1/-2: an infinite line (-1: along V, -2: any other direction).
        private static double[] CurveGrid(double[] values, string where)
        {
            double angle = values[0];
            double length = values[3];
            double ux = values[4];
            double uy = values[5];
            double vx = values[6];
            double vy = values[7];
            if (length < 0d && length != -1d && length != -2d)
            {
                throw new InvalidDataException(where + "invalid line length " + FormatNumber(length));
            }
            double radians = angle * Math.PI / 180d;
            double dx = Math.Cos(radians);
            double dy = Math.Sin(radians);
            double area = Math.Abs(ux * vy - uy * vx);
            double uLength = Math.Sqrt(ux * ux + uy * uy);
            double vLength = Math.Sqrt(vx * vx + vy * vy);
            if (uLength < 1e-9 || vLength < 1e-9 || area < 1e-6 * uLength * vLength)
            {
                throw new InvalidDataException(where + "the tile vectors are zero or parallel");
            }

            // Next-line vector (tx, ty): a lattice vector from one line of the family to the next.
            // With a lattice vector w = pU + qV along the line, the lines are |U x V| / |w| apart and the
            // pattern repeats along them every |w|; otherwise the line repeats by one tile vector.
            double tx;
            double ty;
            double period;
            long p;
            long q;
            if (FindLatticeDirection(dx, dy, ux, uy, vx, vy, out p, out q))
            {
                long a;
                long b;
                EuclidCoefficients(p, q, out a, out b);
                tx = a * ux + b * vx;
                ty = a * uy + b * vy;
                double wx = p * ux + q * vx;
                double wy = p * uy + q * vy;
                period = Math.Sqrt(wx * wx + wy * wy);
            }
            else
            {
                bool byU = length == -1d || (length >= 0d && Math.Abs(Cross(dx, dy, ux, uy)) > Math.Abs(Cross(dx, dy, vx, vy)));
                tx = byU ? ux : vx;
                ty = byU ? uy : vy;
                double spacing = Math.Abs(Cross(dx, dy, tx, ty));
                if (spacing < 1e-9)
                {
                    throw new InvalidDataException(where + "the line runs along the tile vector it repeats by");
                }
                period = area / spacing;
            }
            double offset = Cross(dx, dy, tx, ty);
            double shift = tx * dx + ty * dy;
            if (offset < 0d)
            {
                offset = -offset;
                shift = -shift;
            }
            shift -= Math.Floor(shift / period) * period;
            if (period - shift < 1e-9 * period)
            {
                shift = 0d;
            }
            if (length > 0d && length < period * (1d - 1e-9))
            {
                return new double[] { angle, values[1], values[2], shift, offset, length, -(period - length) };
            }
            return new double[] { angle, values[1], values[2], 0d, offset };
        }

        private static double Cross(double ax, double ay, double bx, double by)
        {
            return ax * by - ay * bx;
        }

        // Shortest lattice vector pU + qV (|p|, |q| <= 64) along the direction (dx, dy), within 1e-6 rad.
        private static bool FindLatticeDirection(double dx, double dy, double ux, double uy, double vx, double vy, out long p, out long q)
        {
            const int limit = 64;
            p = 0;
            q = 0;
            double best = double.MaxValue;
            for (int i = -limit; i <= limit; i++)
            {
                for (int j = -limit; j <= limit; j++)
                {
                    if ((i == 0 && j == 0) || Gcd(i, j) != 1)
                    {
                        continue;
                    }
                    double wx = i * ux + j * vx;
                    double wy = i * uy + j * vy;
                    double size = Math.Sqrt(wx * wx + wy * wy);
                    if (size < best && wx * dx + wy * dy > 0d && Math.Abs(Cross(dx, dy, wx, wy)) <= 1e-6 * size)
                    {
                        best = size;
                        p = i;
                        q = j;
                    }
                }
            }
            return best < double.MaxValue;
        }

        private static long Gcd(long a, long b)
        {
            a = Math.Abs(a);
            b = Math.Abs(b);
            while (b != 0)
            {
                long rest = a % b;
                a = b;
                b = rest;
            }
            return a;
        }

        // Integers a, b with p * b - q * a = 1 (p, q coprime), from the extended Euclid algorithm.
        private static void EuclidCoefficients(long p, long q, out long a, out long b)
        {
            long oldR = p;
            long r = q;
            long oldS = 1;
            long s = 0;
            long oldT = 0;
            long t = 1;
            while (r != 0)
            {
                long quotient = oldR / r;
                long next = oldR - quotient * r;
                oldR = r;
                r = next;
                next = oldS - quotient * s;
                oldS = s;
                s = next;
                next = oldT - quotient * t;
                oldT = t;
                t = next;
            }
            // p * oldS + q * oldT = oldR = +-1
            b = oldS * oldR;
            a = -oldT * oldR;
        }

        private static string OutputPath(string input)
        {
            int folderEnd = Math.Max(input.LastIndexOf('/'), input.LastIndexOf('\\'));
            int extension = input.LastIndexOf('.');
            string stem = extension > folderEnd + 1 ? input.Substring(0, extension) : input;
            string output = stem + "_out.pat";
            return Path.IsPathRooted(output) ? output : Path.GetFullPath(output);
        }

        private static void WritePatterns(string path, List<Pattern> patterns)
        {
            StringBuilder text = new StringBuilder();
            text.AppendLine(";; Pattern file written by the Hatch Kit stand-in");
            text.AppendLine(";%VERSION=3.0");
            string units = patterns[0].Units;
            if (units.Length > 0)
            {
                text.AppendLine(";%UNITS=" + units);
            }
            foreach (Pattern pattern in patterns)
            {
                text.AppendLine(";");
                text.AppendLine("*" + pattern.Name + (pattern.Description.Length > 0 ? "," + pattern.Description : string.Empty));
                if (pattern.Units != units && pattern.Units.Length > 0)
                {
                    units = pattern.Units;
                    text.AppendLine(";%UNITS=" + units);
                }
                if (pattern.Type.Length > 0)
                {
                    text.AppendLine(";%TYPE=" + pattern.Type);
                }
                foreach (double[] grid in pattern.Grids)
                {
                    for (int index = 0; index < grid.Length; index++)
                    {
                        text.Append(index == 0 ? string.Empty : ",");
                        text.Append(FormatNumber(grid[index]));
                    }
                    text.AppendLine();
                }
            }
            File.WriteAllText(path, text.ToString());
        }

        private static string FormatNumber(double value)
        {
            return Math.Abs(value) < 5e-11 ? "0" : value.ToString("0.##########", Invariant);
        }

        private static void RecordOutput(string output)
        {
            string profile = Environment.GetEnvironmentVariable(ProfileVariable);
            if (string.IsNullOrWhiteSpace(profile))
            {
                profile = ProfileKey;
            }
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(profile))
            {
                key.SetValue(OutputFileValue, output, RegistryValueKind.String);
            }
        }
    }

    internal sealed class Pattern
    {
        internal string Name;
        internal string Description;
        internal string Units;
        internal string Type;
        internal List<double[]> Grids = new List<double[]>();
    }
}
