/*
 * Searches for the line that best fits a point list with a genetic algorithm over 300 DNA
 * candidates kept sorted by fitness, best first. reset stores the points, takes their mean as the
 * shared center, then creates, scores and sorts a fresh population; each step replaces the worst
 * 100 and re-sorts, and after 5000 generations step only returns true.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using OpenGL4NetMath;

namespace LinearRegression
{
    class GASolver
    {
        private int maximumX;
        private int maximumY;

        List<DNA> dnas = new List<DNA>();

        List<Vector2> points = new List<Vector2>();

        int generationCount = 0;

        Vector2 virtualCenter;
        bool useVirtualCenter;

        public GASolver(int maxX,int maxY, List<Vector2> data, bool centerData)
        {
            this.maximumX = maxX;
            this.maximumY = maxY;
            reset(data, centerData);            
        }

        public void reset(List<Vector2> data, bool centerData)
        {
            // Keeps the caller's list itself, not a copy, so later changes to it affect subsequent
            // scores.
            this.points = data;
            this.useVirtualCenter = centerData;
            
            this.virtualCenter = Vector2.Zero;
            for (int k = 0; k < data.Count; ++k)
                this.virtualCenter+=data[k];
            // An empty list divides by 1 and leaves the center at zero.
            this.virtualCenter.Mult(1.0f / ((data.Count == 0) ? 1 : data.Count));
            
            dnas.Clear();
            for (int i = 0; i < 300; ++i)
                dnas.Add(new DNA(this.maximumX,this.maximumY,virtualCenter));
            for (int i = 0; i < 300; ++i)
                dnas[i].computeFitness(this.points, useVirtualCenter);
            dnas.Sort();

            generationCount = 0;
        }

        public bool step()
        {
            if (generationCount < 5000)
            {
                for (int i = 0; i < 100; i++)
                {
                    // Parents are adjacent pairs from the sorted top 200, (0,1) … (198,199);
                    // children overwrite ranks 200..299, so the list must be sorted by the
                    // previous reset or step.
                    dnas[200 + i].crossBreed(dnas[2 * i], dnas[2 * i + 1]);
                    dnas[200 + i].computeFitness(this.points, useVirtualCenter);
                }
                dnas.Sort();
                generationCount++;
                return false;
            }
            return true;
        }

        public int getGeneration()
        {
            return generationCount;
        }

        public float getBestFitness()
        {
            return dnas[0].fitness;
        }

        public void draw(Graphics canvas)
        {
            for (int i = 1; i < 300; i++)
                dnas[i].draw(canvas, Color.LightSalmon, 1, useVirtualCenter);
            dnas[0].draw(canvas, Color.Black, 3, useVirtualCenter);
            
        }
    }
}
