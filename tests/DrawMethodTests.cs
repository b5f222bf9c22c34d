/*
 * Runs the plug-in's draw action against the in-memory document with one fixed parameter set and
 * checks what it leaves there: its key, a single object of 32 points, where that object lands, its
 * XData and its colour.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mrx.Plugin;
using MainFormWithIterface;
using Xunit;

namespace Tests
{
    public class DrawMethodTests
    {
        /// <summary>
        /// Each Draw call sets these, and AttachesEveryParameterAsXData reads them afterwards to
        /// build its expectation, so Draw must run first.
        /// </summary>
        static Dictionary<string, string> s;
        static Dictionary<string, double> d;

        static DocumentObject Draw(string color = "Red", double north = 0)
        {
            s = new Dictionary<string, string> { { "color", color } };
            d = new Dictionary<string, double>
            {
                { "BQW1", 6 }, { "BQW2", 8 }, { "BQW3", 1 }, { "BQW4", 1 }, { "BQW5", 1 },
                { "BQH1", 1.2 }, { "BQH2", 0.3 }, { "BQH3", 0.5 }, { "BQH4", 0.3 }, { "BQH5", 0.4 },
                { "BQL", 10 }, { "NTL", 2 }, { "NTW1", 5 }, { "NTW2", 6 },
                { "P", 0 }, { "a", 90 }, { "北偏角", north }, { "x", 100 }, { "y", 200 }, { "z", 50 }
            };
            IDrawMethod method = new DrawMethod_FBT_ZT_BQ_0.DrawMethod_FBT_ZT_BQ_0();
            var draw = method.DrawMethod().Item2;
            // Document is static and shared, so it is cleared first, and Assert.Single then fails
            // unless the draw leaves exactly one object.
            CCreateObject.Document.Clear();
            draw(s, d, new List<ulong>());
            return Assert.Single(CCreateObject.Document).Value;
        }

        [Fact]
        public void DrawsOneUnitedSolidOfAllFourSectionsUnderItsKey()
        {
            IDrawMethod method = new DrawMethod_FBT_ZT_BQ_0.DrawMethod_FBT_ZT_BQ_0();
            Assert.Equal(new[] { "FBT_ZT_BQ_0" }, method.DrawMethod().Item1);
            Assert.Equal(32, Draw().Points.Count);
        }

        /// <summary>
        /// With (x, y) = (100, 200), both expected corners fit an offset of (-6, 0) turned by the
        /// north angle: 0 keeps it, giving (94, 200), and π/2 turns it to (0, -6), giving (100,
        /// 194).
        /// </summary>
        [Theory]
        [InlineData(0, 94, 200)]
        [InlineData(Math.PI / 2, 100, 194)]
        public void TurnsTheSolidAboutZAndMovesItToXYZ(double north, double x, double y)
        {
            var corner = Draw(north: north).Points[1];
            Assert.Equal(x, corner.X, 9);
            Assert.Equal(y, corner.Y, 9);
            Assert.Equal(50, corner.Z, 9);
        }

        [Fact]
        public void AttachesEveryParameterAsXData()
        {
            var solid = Draw();
            // Numbers are expected in XData as their default ToString text.
            var expected = s.Concat(d.Select(item => new KeyValuePair<string, string>(item.Key, item.Value.ToString())));
            Assert.Equal(expected.OrderBy(item => item.Key), solid.XData.OrderBy(item => item.Key));
        }

        /// <summary>
        /// #1E90FF splits into the hex pairs 1E, 90 and FF, which are 30, 144 and 255.
        /// </summary>
        [Theory]
        [InlineData("Red", 255, 0, 0)]
        [InlineData("#1E90FF", 30, 144, 255)]
        public void ColoursTheSolidFromTheColorParameter(string color, int r, int g, int b)
        {
            Assert.Equal((r, g, b), Draw(color).Color);
        }
    }
}
