/*
 * Runs the genetic search over a fixed population of 300 DNA curves fitted to a list of points.
 * reset builds and scores a fresh population and sorts it so that index 0 holds the lowest cost.
 * Each step overwrites the worst 100 with children bred from consecutive pairs among the best 200,
 * rescores them and sorts again. After 50000 generations, step only reports completion. draw shows
 * the best curve and a few others.
 */
using System;
using System.Drawing;
using System.Collections.Generic;

using OpenGL4NetMath;
namespace SinApprox
{
    // Controller for the GA solver breeding algorithm. 
    class GASolver
    {
        private List<DNA> dnas = new List<DNA>();
        private int generationCount;
        private int maximumX;
        private int maximumY;


        private List<Vector2> points = new List<Vector2>();
        public GASolver(int maxX, int maxY, List<Vector2> data){
            maximumX = maxX;
            maximumY = maxY;
            reset(data);
        }

        // Reset the god controller.
        public void reset(List<Vector2> data)
        {
            // Stores the caller's list reference, so later edits to that list change the scoring.
            points = data;
            dnas.Clear();
            for(int i = 0; i < 300; i++)
            {
                dnas.Add(new DNA(maximumX, maximumY));
            }
            for (int i = 0; i < 300; i++)
            {
                dnas[i].computeFitness(points);
            }
            // step depends on this ascending order to know which entries are parents and which are
            // replaced.
            dnas.Sort();
            generationCount = 0;
        }

        // Step 1 generation of building the solver.
        public bool step()
        {
            if (generationCount < 50000)
            {
                for (int i = 0; i < 100; i++)
                {
                    // Pairs (0,1), (2,3) … (198,199) breed into slots 200–299, so no child slot is
                    // also a parent.
                    dnas[200 + i].crossBreed(dnas[2 * i], dnas[2 * i + 1]);
                    dnas[200 + i].computeFitness(points);
                }
                dnas.Sort();
                generationCount++;
                // False means the search is still running; true is returned once the cap is
                // reached, with nothing changed.
                return false;
            }
            return true;
        }

        // Getter methods.
        public int getGeneration()
        {
            return generationCount;
        }
        public float getBestFitness()
        {
            return dnas[0].fitness;
        }

        // Draw function.
        public void draw(Graphics canvas)
        {
            // Draws the entries at indexes 1, 21, 41, 61 and 81 as background context.
            for (int i = 1; i < 100; i += 20)
            {
                dnas[i].draw(canvas, Color.LightSalmon, 1);
            }
            // Drawn last so that the best curve appears on top.
            dnas[0].draw(canvas, Color.Black, 1);
        }
    }
}
