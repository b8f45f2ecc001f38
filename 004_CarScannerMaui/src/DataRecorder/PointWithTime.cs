/*
 * Holds a point and a time in seconds, plus an Index that neither constructor sets, so Index stays
 * 0 unless it is assigned.
 */
using Microsoft.Maui.Graphics;

namespace CarScannerMaui.DataRecorder
{
    public partial struct PointWithTime
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double TimeSeconds { get; set; }
        public int Index { get; set; }

        public PointWithTime(double x, double y, double time)
        {
            X = x;
            Y = y;
            TimeSeconds = time;
        }

        public PointWithTime(Point p, double time)
        {
            X = p.X;
            Y = p.Y;
            TimeSeconds = time;
        }

        /// <summary>
        /// Index is not checked, so a point whose only nonzero value is its Index still counts as
        /// empty.
        /// </summary>
        public bool IsEmpty => X == 0 && Y == 0 && TimeSeconds == 0;

        public static PointWithTime Zero => new PointWithTime(0, 0, 0);
    }
}
