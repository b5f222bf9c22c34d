// Plays the loading program's part: takes the plug-in's key and action, runs it with a parameter file and prints the document.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Mrx.Plugin;
using MainFormWithIterface;

namespace Example
{
    class Program
    {
        static void Main(string[] args)
        {
            // The plug-in is created directly instead of being loaded, and DrawMethod hands back
            // its keys and draw action as one tuple.
            IDrawMethod method = new DrawMethod_FBT_ZT_BQ_0.DrawMethod_FBT_ZT_BQ_0();
            var (keys, draw) = method.DrawMethod();
            Console.WriteLine("keys: " + string.Join(", ", keys));

            var s = new Dictionary<string, string>();
            var d = new Dictionary<string, double>();
            // args[0] names the parameter file. Every line must hold key=value, and Split with a
            // count of 2 cuts only at the first '=', so a value may itself contain '='.
            foreach (var line in File.ReadAllLines(args[0]))
            {
                var parts = line.Split(new[] { '=' }, 2);
                // Values that parse as invariant-culture numbers go to d, so "x=100" gives d["x"]
                // = 100. The rest, such as "color=Red", go to s, and a repeated key keeps its last
                // value.
                if (double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double value))
                    d[parts[0]] = value;
                else
                    s[parts[0]] = parts[1];
            }
            draw(s, d, new List<ulong>());

            // Document is read only after draw returns. Each object left in it prints its point
            // count, X, Y and Z ranges, colour and XData.
            foreach (var item in CCreateObject.Document)
            {
                var pts = item.Value.Points;
                Console.WriteLine(string.Format(CultureInfo.InvariantCulture,
                    "object {0}: {1} points, x {2:0.###}..{3:0.###}, y {4:0.###}..{5:0.###}, z {6:0.###}..{7:0.###}, colour {8}, {9}, {10}",
                    item.Key, pts.Count, pts.Min(p => p.X), pts.Max(p => p.X), pts.Min(p => p.Y), pts.Max(p => p.Y),
                    pts.Min(p => p.Z), pts.Max(p => p.Z), item.Value.Color.R, item.Value.Color.G, item.Value.Color.B));
                foreach (var x in item.Value.XData)
                {
                    Console.WriteLine("  " + x.Key + " = " + x.Value);
                }
            }
        }
    }
}
