/*
 * Holds one candidate line for a genetic fit of 2D points: genes[0] is the intercept and genes[1]
 * the slope, taken either about the origin or about a stored center point. crossBreed fills the
 * genes from two parents, computeFitness scores them as half the mean squared vertical error, and
 * CompareTo orders by that score so a sorted list puts the best fit first.
 */
using System;
using System.Collections.Generic;
using OpenGL4NetMath;
using System.Drawing;

namespace LinearRegression
{
    class DNA : IComparable<DNA>
    {
        /// <summary>
        /// One Random shared by all instances, so candidates created in the same tick don't share a
        /// clock seed and the same sequence.
        /// </summary>
        private static Random rnd = new Random();
        /// <summary>
        /// Ascending by fitness: a lower error sorts earlier, so after List.Sort the best candidate
        /// sits at index 0.
        /// </summary>
        public int CompareTo(DNA d)
        {
            if (this.fitness < d.fitness)
                return -1;
            if (this.fitness > d.fitness)
                return 1;
            return 0;
        }
        public float[] genes = new float[2];
        Vector2 virtualCenter;
        int maximumX;
        int maximumY;
        /// <summary>
        /// Stays at 1e6 until computeFitness runs, so an unscored candidate sorts behind any scored
        /// one with a smaller error.
        /// </summary>
        public float fitness = 1e6f;

        public DNA(int maxX,int maxY,Vector2 center)
        {
            this.maximumX = maxX;
            this.maximumY = maxY;
            reset(center);
        }

        public void reset(Vector2 center)
        {
            for (int k = 0; k < genes.Length; ++k)
                genes[k] = (1 - k) * maximumY / 2f - k;
            this.virtualCenter = center;
        }

        public void crossBreed(DNA a, DNA b)
        {
            
            for (int k = 0; k < genes.Length; k++)
            {
                // Next(0, 8) returns 0..7, so cases 0 to 5 each have a 1-in-8 chance and the
                // default branch takes both 6 and 7.
                int i = rnd.Next(0, 8);
                // Choose one of the parents genes
                switch (i)
                {
                    case 0: this.genes[k] = a.genes[k]; break;
                    case 1: this.genes[k] = b.genes[k]; break;
                    case 2: this.genes[k] = (a.genes[k] + b.genes[k]) * 0.5f; break;
                    case 3: this.genes[k] = a.genes[k] + (b.genes[k] - a.genes[k]) * ((float)rnd.NextDouble()); break;
                    case 4:{
                            // Next(-1000, 1000) gives -1000..999, which divides into -10..9.99 and
                            // is then scaled to about ±0.1 for the slope or ±100 for the
                            // intercept.
                            float noise = (rnd.Next(-1000, 1000) / 100f) * ((k == 1) ? 0.01f : 10.0f);
                            this.genes[k] = a.genes[k] + noise;
                            } break;
                    case 5:{
                            float noise = (rnd.Next(-1000, 1000) / 100f) * ((k == 1) ? 0.01f : 10.0f);
                            this.genes[k] = b.genes[k] + noise;
                            } break;
                    default: 
                        // A fresh slope lies in -100..99.99; a fresh intercept is an integer
                        // within ±maximumY*50000, computed in int arithmetic, so that product must
                        // fit in an int.
                        if (k == 1)
                            this.genes[k] = (rnd.Next(-10000, 10000) / 100.0f);
                        else
                            this.genes[k] = (rnd.Next(-maximumY*50000, maximumY*50000));
                        break;
                }
            }
        }

        public void computeFitness(List<Vector2> points, bool centerData)
        {
            Vector2 center = (centerData) ? virtualCenter : new Vector2(0.0f, 0.0f);
            fitness = 0.0f;
            for (int k = 0; k < points.Count; ++k)
            {
                // Residual at the point with both coordinates shifted by center; e.g. genes {2,
                // 0.5}, zero center, point (4, 3): diff = 2 + 2 - 3 = 1, adding 0.5.
                float diff = genes[0] + genes[1] * (points[k].x-center.x) - (points[k].y- center.y);
                fitness += 0.5f*diff * diff;
            }
            // An empty point list leaves fitness at 0 instead of dividing by zero.
            fitness /= (points.Count == 0) ? 1 : points.Count;
        }

        public static Pen DEFAULT_PEN = new Pen(new SolidBrush(Color.Black));

        public void draw(Graphics canvas, Color c, int size, bool centerData)
        {
            Vector2 center = (centerData) ? virtualCenter : new Vector2(0.0f, 0.0f);
            float x0 = 0;
            float x1 = maximumX;
            // Evaluates the line at both canvas edges and adds center.y back, undoing the shift
            // used in computeFitness.
            float y0 = genes[0] + genes[1] * (x0-center.x)+center.y;
            float y1 = genes[0] + genes[1] * (x1-center.x)+center.y;
            // The pen is static and shared, so its color and width are set on every call before
            // drawing.
            DEFAULT_PEN.Color = c;
            DEFAULT_PEN.Width = size;
            canvas.DrawLine(DEFAULT_PEN, x0, y0, x1, y1);
        }
    }
}
