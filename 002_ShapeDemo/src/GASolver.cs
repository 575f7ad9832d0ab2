/*
 * Runs a genetic search over 300 DNA candidates, kept sorted so that index 0 holds the
 * lowest-error shape. Each step refills the worst 100 slots, 200 to 299, with children of
 * consecutive pairs from the best 200. fastStep also refines candidates 1 to 20 with fifty fixture
 * passes each before it breeds. Both step methods return true and change nothing once the best
 * fitness is 0.001 or less.
 */
using System;
using System.Collections.Generic;

using System.Drawing;

namespace ShapeDemo
{
    class GASolver
    {

        private List<DNA> dnas = new List<DNA>();
        private int maximumX;
        private int maximumY;
        private int generationCount;

        private List<Fixture> fixtures;

        public GASolver(int maxX, int maxY, List<Fixture> data, int pointCount)
        {
            maximumX = maxX;
            maximumY = maxY;
            reset(data, pointCount);
        }

        //Reset genes with Random values
        public void reset(List<Fixture> data, int pointCount)
        {
            fixtures = data;
            dnas.Clear();
            for (int i = 0; i < 300; ++i)
                dnas.Add(new DNA(maximumX, maximumY, pointCount));

            for (int i = 0; i < 300; ++i)
                dnas[i].computeFitness(data);

            dnas.Sort();

            generationCount = 0;
        }


        //Breed cycle, run until result is good enough
        public bool step()
        {

            if (dnas[0].fitness > 0.001f)
            {
                for (int i = 0; i < 100; ++i)
                {
                    dnas[200 + i].crossBreed(dnas[(2 * i) + 0], dnas[(2 * i) + 1]);
                    dnas[200 + i].computeFitness(fixtures);
                }

                dnas.Sort();
                generationCount++;
                return false;
            }
            else
            {
                return true;
            }

        }

        public bool fastStep() 
        {
            if (dnas[0].fitness > 0.001f)
            {
                // This sort places the children bred by the previous fastStep call, since this
                // method does not sort after breeding; until the next call, index 0 may not hold
                // the lowest fitness.
                dnas.Sort();
                for (int i = 1; i < 21; ++i)
                {
                    for (int j = 0; j < 50; ++j)
                        dnas[i].applyFixtures(fixtures);
                    dnas[i].computeFitness(fixtures);
                }

                dnas.Sort();

                for (int i = 0; i < 100; ++i)
                {
                    dnas[200 + i].crossBreed(dnas[(2 * i) + 0], dnas[(2 * i) + 1]);
                    dnas[200 + i].computeFitness(fixtures);
                }

                generationCount++;

                return false;
            }
            else
            {
                return true;
            }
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
            // The other 299 candidates are drawn thin and light first, so the best shape, drawn
            // last in black with edge lengths, sits on top.
            for (int i = 1; i < 300; ++i)
            {
                dnas[i].draw(canvas, Color.LightSalmon, 1, false);
            }
            dnas[0].draw(canvas, Color.Black, 3, true);
        }
    }
}
