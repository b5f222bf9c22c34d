/*
 * Builds one solid from a dictionary of dimensions and places it in the drawing. The solid is two
 * lofts joined together. The first loft runs between two matching 12-point outlines, one at y = 0
 * and one at y = -BQL. The second runs between two rectangles, one at y = -BQL and one at y =
 * -(BQL+NTL). After the union, the profile polylines are deleted. The solid is then rotated and
 * moved into place, gets every input entry as XData, and is coloured from the "color" entry.
 */
using System;
using System.Collections.Generic;
using Mrx.Plugin;
using MainFormWithIterface;
using System.Web.UI.WebControls;

namespace DrawMethod_FBT_ZT_BQ_0
{
    /// <summary>
    /// Exposes one drawing routine, keyed "FBT_ZT_BQ_0", through the IDrawMethod contract.
    /// </summary>
    public class DrawMethod_FBT_ZT_BQ_0 : IDrawMethod
    {

        #region 封闭台主体绘制函数
        /// <summary>
        /// Returns the routine's key names together with the delegate that draws it. The delegate
        /// reads every dimension by key, so a missing key throws KeyNotFoundException before
        /// anything is created.
        /// </summary>
        public (string[], Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>) DrawMethod()
        {
            return (new string[] { "FBT_ZT_BQ_0" }, (s, d, tempIds) =>
           {
               double BQW1 = d["BQW1"];
               double BQW2 = d["BQW2"];
               double BQW3 = d["BQW3"];
               double BQW4 = d["BQW4"];
               double BQW5 = d["BQW5"];

               double BQH1 = d["BQH1"];
               double BQH2 = d["BQH2"];
               double BQH3 = d["BQH3"];
               double BQH4 = d["BQH4"];
               double BQH5 = d["BQH5"];
               double BQL = d["BQL"];

               double NTL = d["NTL"];
               double NTW1 = d["NTW1"];
               double NTW2 = d["NTW2"];

               // P and a are given in degrees and converted to radians here.
               double ln = d["P"] * Math.PI / 180;
               double CA = d["a"] * Math.PI / 180;
               double BQH = BQH3 + BQH4;

               // Dividing a width by sin(CA) turns it into its length along a line skewed by CA.
               // Example: with a = 60°, BQW1 = 1 gives tzc1 ≈ 1.155. With a = 90°, every width
               // stays the same.
               double tzc1 = BQW1 / Math.Sin(CA);
               double tzc2 = BQW2 / Math.Sin(CA);
               double tzc3 = BQW3 / Math.Sin(CA);
               double tzc4 = BQW4 / Math.Sin(CA);
               double tzc5 = BQW5 / Math.Sin(CA);
               double ntw1 = NTW1 / Math.Sin(CA);
               double ntw2 = NTW2 / Math.Sin(CA);
               // BQL·tan(π/2−CA) equals BQL·cot(CA): how far the far section slides sideways over
               // the depth BQL. Example: BQL = 10 and a = 60° give a shift of about 5.77, so NQ1 ≈
               // 6.93.
               double NQ1 = tzc1 + BQL * Math.Tan(Math.PI / 2 - CA);
               double NT1 = ntw1 + BQL * Math.Tan(Math.PI / 2 - CA);
               double NT5 = ntw1 + (BQL + NTL) * Math.Tan(Math.PI / 2 - CA);
               
               double lnt1 = ln;
               double lnt2 = ln;
               double lnt3 = ln;
               double lnt4 = ln;
               

               double x = d["x"];
               double y = d["y"];
               double z = d["z"];
               // 北偏角 is added without any degree conversion. Subtracting π/2 and adding CA lines
               // the skewed geometry up with that heading.
               double angle = d["北偏角"] + CA - Math.PI / 2;
   

               // Every z is built as height/cos(ln) + x·tan(ln), which tilts the outline by slope
               // ln. When P = 0, the base runs at z = 0 and the top at z = BQH1. The outline is a
               // rectangle tzc2 wide. On top of it sit two raised parts, each tzc3 wide and BQH5
               // high, set in tzc4 from the left and tzc5 from the right.
               Point[] pts1 = {
           new Point(-tzc1, 0, BQH1/Math.Cos(lnt1)-tzc1*Math.Tan(lnt1)),
           new Point(-tzc1, 0, -tzc1*Math.Tan(lnt1)),
           new Point(tzc2-tzc1, 0, (tzc2-tzc1)*Math.Tan(lnt1)),
           new Point(tzc2-tzc1, 0,  BQH1/Math.Cos(lnt1)+(tzc2-tzc1)*Math.Tan(lnt1)),
           new Point(tzc2-tzc1-tzc5, 0, BQH1/Math.Cos(lnt1) + (tzc2 - tzc1-tzc5) * Math.Tan(lnt1)),
           new Point(tzc2-tzc1-tzc5, 0,  (BQH1+BQH5)/ Math.Cos(lnt1) + (tzc2 - tzc1 - tzc5) * Math.Tan(lnt1)),
           new Point(tzc2-tzc1-tzc5-tzc3, 0,  (BQH1 + BQH5) / Math.Cos(lnt1) + (tzc2 - tzc1 - tzc5-tzc3) * Math.Tan(lnt1)),
           new Point(tzc2-tzc1-tzc5-tzc3, 0, BQH1/Math.Cos(lnt1) + (tzc2 - tzc1 - tzc5-tzc3) * Math.Tan(lnt1)),
           new Point(-(tzc1-tzc4-tzc3), 0, BQH1 / Math.Cos(lnt1) - (tzc1 - tzc4 - tzc3)* Math.Tan(lnt1)),
           new Point(-(tzc1-tzc4-tzc3), 0, (BQH1+BQH5) / Math.Cos(lnt1) - (tzc1 - tzc4 - tzc3) * Math.Tan(lnt1)),
           new Point(-(tzc1-tzc4),0,(BQH1+BQH5) / Math.Cos(lnt1)-(tzc1-tzc4)* Math.Tan(lnt1)),
           new Point(-(tzc1-tzc4), 0, BQH1/ Math.Cos(lnt1)-(tzc1-tzc4)* Math.Tan(lnt1))
                    };
                var LJXB_1_id = CCreateObject.CreatePline(ref pts1[0], pts1.Length, true);


                // Same outline as pts1, but at y = -BQL and shifted by NQ1 instead of tzc1. The
                // loft therefore follows the skew, and both outlines need the same point count and
                // order.
                Point[] pts2 = {
           new Point(-NQ1, -BQL, BQH1/ Math.Cos(lnt2)-NQ1*Math.Tan(lnt2)),
           new Point(-NQ1, -BQL, -NQ1*Math.Tan(lnt2)),
           new Point( tzc2-NQ1, -BQL, (tzc2-NQ1)*Math.Tan(lnt2)),
           new Point(tzc2-NQ1, -BQL, BQH1/ Math.Cos(lnt2)+(tzc2-NQ1)*Math.Tan(lnt2)),
           new Point(tzc2-NQ1-tzc5, -BQL, BQH1/ Math.Cos(lnt2)+(tzc2-NQ1-tzc5)* Math.Tan(lnt2)),
           new Point(tzc2-NQ1-tzc5, -BQL, (BQH1+BQH5)/ Math.Cos(lnt2)+(tzc2-NQ1-tzc5)* Math.Tan(lnt2)),
           new Point(tzc2-NQ1-tzc5-tzc3, -BQL, (BQH1 + BQH5) / Math.Cos(lnt2) + (tzc2 - NQ1 - tzc5 - tzc3) * Math.Tan(lnt2)),
           new Point(tzc2-NQ1-tzc5-tzc3, -BQL, BQH1 / Math.Cos(lnt2) + (tzc2 - NQ1 - tzc5 - tzc3) * Math.Tan(lnt2)),
           new Point(-(NQ1-tzc4-tzc3), -BQL,  (BQH1) / Math.Cos(lnt2) - (NQ1 - tzc4 -tzc3 )* Math.Tan(lnt2)),
           new Point(-(NQ1-tzc4-tzc3), -BQL,  (BQH1 + BQH5) / Math.Cos(lnt2) - (NQ1 - tzc4 - tzc3) * Math.Tan(lnt2)),
           new Point(-(NQ1-tzc4), -BQL, (BQH1+BQH5)/ Math.Cos(lnt2)-(NQ1-tzc4)* Math.Tan(lnt2)),
           new Point(-(NQ1-tzc4), -BQL, BQH1/ Math.Cos(lnt2)-(NQ1-tzc4)* Math.Tan(lnt2))
                    };
                var LJXB_2_id = CCreateObject.CreatePline(ref pts2[0], pts2.Length, true);


                // Rectangle ntw2 wide at y = -BQL. Its top sits BQH2 below BQH1, and it is
                // BQH3+BQH4 deep.
                Point[] pts3 = {
           new Point(-NT1, -BQL, (BQH1-BQH2)/ Math.Cos(lnt3)-NT1*Math.Tan(lnt3)),
           new Point(-NT1, -BQL, (BQH1-BQH2-BQH)/ Math.Cos(lnt3)-NT1*Math.Tan(lnt3)),
           new Point(ntw2-NT1, -BQL, (BQH1-BQH2-BQH)/ Math.Cos(lnt3)+(ntw2-NT1)*Math.Tan(lnt3)),
           new Point(ntw2-NT1, -BQL, (BQH1-BQH2)/ Math.Cos(lnt3)+(ntw2-NT1)*Math.Tan(lnt3))
                    };
                var ZT_MiSHENTIAO_1_id = CCreateObject.CreatePline(ref pts3[0], pts3.Length, true);


                // Far rectangle at y = -(BQL+NTL) is only BQH3 deep. Because of this, the loft
                // between pts3 and pts4 tapers in height.
                Point[] pts4 = {
           new Point(-NT5, -(BQL+NTL), (BQH1-BQH2)/ Math.Cos(lnt4)-NT5*Math.Tan(lnt3)),
           new Point(-NT5, -(BQL+NTL), (BQH1-BQH2-BQH3)/ Math.Cos(lnt4)-NT5*Math.Tan(lnt3)),
           new Point(ntw2-NT5, -(BQL+NTL), (BQH1-BQH2-BQH3)/ Math.Cos(lnt4)+(ntw2-NT5)*Math.Tan(lnt3)),
           new Point(ntw2-NT5, -(BQL+NTL), (BQH1-BQH2)/ Math.Cos(lnt4)+(ntw2-NT5)*Math.Tan(lnt3))
                    };
                var ZT_MiSHENTIAO_2_id = CCreateObject.CreatePline(ref pts4[0], pts4.Length, true);

                ulong[] ids1 = new[] { LJXB_1_id, LJXB_2_id };

                ulong[] ids2 = new[] { ZT_MiSHENTIAO_1_id, ZT_MiSHENTIAO_2_id };
                // Each loft takes its two closed sections in array order.
                var ZT_LJXB_id = CCreateObject.LoftSolid(ref ids1[0], ids1.Length);
                var ZT_MiSHENTIAO_id = CCreateObject.LoftSolid(ref ids2[0], ids2.Length);

                // Joins the two lofted solids into the single object that every later step works
                // on.
                var ZT_HBD_id = CCreateObject.BoolUnion(ref new[] { ZT_LJXB_id, ZT_MiSHENTIAO_id }[0], 2);

                // The section polylines are only loft inputs, so they are removed once the union
                // exists.
                CCreateObject.ObjectDelete(LJXB_1_id);
                CCreateObject.ObjectDelete(LJXB_2_id);
                CCreateObject.ObjectDelete(ZT_MiSHENTIAO_1_id);
                CCreateObject.ObjectDelete(ZT_MiSHENTIAO_2_id);



                // Rotates the solid first and then moves it from the origin to (x, y, z). The
                // point set is built around the origin, so rotating first turns the solid about
                // that point before it is placed.
                CCreateObject.ObjectTransform_Z(ZT_HBD_id, angle);
               CCreateObject.ObjectMove(ZT_HBD_id, new Point(0, 0, 0), new Point(x, y, z));

               // Copies each string input onto the solid as XData.
               foreach (var item in s)
               {
                   Tools.AddXData(ZT_HBD_id, item.Key, item.Value);

               }
               // Copies each numeric input as XData too, converted to text.
               foreach (var item in d)
               {
                   Tools.AddXData(ZT_HBD_id, item.Key, item.Value.ToString());

               }


               var color = s["color"];
               var converter = new WebColorConverter();
               // WebColorConverter accepts colour names or #RRGGBB strings. Only the R, G and B
               // parts are passed on.
               var c = (System.Drawing.Color)converter.ConvertFromString(color);
               Tools.SetObjectColor(ZT_HBD_id, c.R, c.G, c.B);


           });


        }

        #endregion
    }
}
