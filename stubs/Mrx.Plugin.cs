// Stand-in for the Mrx CAD host's API (Mrx.Plugin), which cannot be had here:
// the document is held in memory as points, XData and colour; no real solid modelling.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mrx.Plugin
{
    public struct Point
    {
        public double X, Y, Z;

        public Point(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }

    public class DocumentObject
    {
        public List<Point> Points;
        public Dictionary<string, string> XData = new Dictionary<string, string>();
        public (int R, int G, int B) Color;
    }

    public static class CCreateObject
    {
        public static readonly Dictionary<ulong, DocumentObject> Document = new Dictionary<ulong, DocumentObject>();
        static ulong lastId;

        static ulong Add(IEnumerable<Point> points)
        {
            Document[++lastId] = new DocumentObject { Points = points.ToList() };
            return lastId;
        }

        static unsafe T[] Read<T>(ref T first, int count) where T : unmanaged
        {
            var items = new T[count];
            fixed (T* p = &first)
            {
                for (int i = 0; i < count; i++)
                {
                    items[i] = p[i];
                }
            }
            return items;
        }

        public static ulong CreatePline(ref Point first, int count, bool closed)
        {
            return Add(Read(ref first, count));
        }

        public static ulong LoftSolid(ref ulong first, int count)
        {
            return Add(Read(ref first, count).SelectMany(id => Document[id].Points));
        }

        public static ulong BoolUnion(ref ulong first, int count)
        {
            var ids = Read(ref first, count);
            var union = Add(ids.SelectMany(id => Document[id].Points));
            foreach (var id in ids)
            {
                Document.Remove(id);
            }
            return union;
        }

        public static void ObjectDelete(ulong id)
        {
            Document.Remove(id);
        }

        public static void ObjectTransform_Z(ulong id, double angle)
        {
            double cos = Math.Cos(angle), sin = Math.Sin(angle);
            Document[id].Points = Document[id].Points.Select(p => new Point(p.X * cos - p.Y * sin, p.X * sin + p.Y * cos, p.Z)).ToList();
        }

        public static void ObjectMove(ulong id, Point from, Point to)
        {
            Document[id].Points = Document[id].Points.Select(p => new Point(p.X + to.X - from.X, p.Y + to.Y - from.Y, p.Z + to.Z - from.Z)).ToList();
        }
    }

    public static class Tools
    {
        public static void AddXData(ulong id, string key, string value)
        {
            CCreateObject.Document[id].XData[key] = value;
        }

        public static void SetObjectColor(ulong id, int r, int g, int b)
        {
            CCreateObject.Document[id].Color = (r, g, b);
        }
    }
}
