/*
 * Represents one candidate curve for fitting sample points: the sum of its first geneCount sine
 * terms (amplitude, frequency, phase), added to a baseline of half the height. Instances start
 * with 3 or 4 random terms, are rebuilt from two parents by one of two crossover schemes followed
 * by mutation, and are scored by computeFitness, where a lower value is better. CompareTo orders
 * by that score, so sorting a list puts the best candidate first. One shared Random drives every
 * random choice, and one shared pen is recoloured for each draw.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;

using OpenGL4NetMath;
namespace SinApprox
{
    class DNA : IComparable<DNA>
    {
        public static Pen DEFAULT_PEN = new Pen(new SolidBrush(Color.Black));
        /// <summary>
        /// One Random shared by all DNAs, so instances created in quick succession don't share a
        /// time-based seed and start with matching sequences.
        /// </summary>
        private static Random rnd = new Random();
        /// <summary>
        /// Upper bound of the x range that draw plots, stepping two pixels at a time.
        /// </summary>
        private int width;

        /// <summary>
        /// Sets the curve's baseline (half of it) and scales the random amplitudes.
        /// </summary>
        private int height;
        /// <summary>
        /// Number of leading slots in genes that are in use; later slots are ignored. Every
        /// assignment keeps it within the 100-slot array.
        /// </summary>
        private int geneCount;

        /// <summary>
        /// Sorts in ascending fitness, so the lowest cost comes first after List.Sort.
        /// </summary>
        public int CompareTo(DNA d)
        {
            if (fitness < d.fitness)
            { return -1; }
            else if (fitness > d.fitness)
            { return 1; }
            else
            { return 0; }
        }

        /// <summary>
        /// Fixed capacity of 100. Gene is a struct, so assigning one slot from another copies the
        /// values, and parents and child never share gene storage.
        /// </summary>
        public Gene[] genes = new Gene[100];
        /// <summary>
        /// Large starting cost, replaced as soon as computeFitness runs.
        /// </summary>
        public float fitness = 1000000;

        // Standard constructor.
        public DNA(int w, int h)
        {
            width = w;
            height = h;
            reset();
        }

        // Reset function to seed the DNA with random genes.
        public void reset()
        {
            geneCount = 0;
            // The upper bound of Next is exclusive, so this picks 3 or 4 genes.
            int count = rnd.Next(3, 5);
            for (int i = 0; i < count; i++)
            {
                // For height 400, amplitudes fall in [0, 200), frequencies in [0, 0.25) and phases
                // in [0, 2π).
                genes[i].amplitude = (float)(rnd.NextDouble() * height * 0.5);
                genes[i].frequency = (float)(rnd.NextDouble() * 0.25);
                genes[i].phase = (float)(rnd.NextDouble() * 2.0 * Math.PI);
            }
            geneCount = count;
        }

        // Overall cross breeding function. Randomly selects a cross breeding method.
        public void crossBreed(DNA a, DNA b)
        {
            // 10% of children use the single-cut crossover and 90% use the blending crossover.
            int i = rnd.Next(0, 100);
            if (i < 10)
            {
                crossBreedA(a, b);
            }
            else
            {
                crossBreedB(a, b);
            }

            mutate(a);
            mutate(b);
        }

        // Mutation function. Does not need any standard deviation, as it is ensured they
        // are all being sampled or creataed using a uniform distribution. After all, this is a toy 
        // GA solver :). 
        public void mutate(DNA x)
        {
            for (int i = 0; i < x.geneCount; i++)
            {
                // Each index has a 50% chance of being changed.
                int z = rnd.Next(0, 1000);
                if (z < 500)
                {
                    // Picks one of three equally likely changes: full replacement, growth or
                    // shrink.
                    z = rnd.Next(0, 3);
                    if (z == 0)
                    {
                        // Replacement uses wider ranges than reset: amplitude up to twice the
                        // height and frequency up to 2.
                        genes[i].amplitude = (float)(rnd.NextDouble() * height * 2.0);
                        genes[i].frequency = (float)(rnd.NextDouble() * 2.0);
                        genes[i].phase = (float)(rnd.NextDouble() * 2.0 * Math.PI);
                    }
                    else if (z == 1)
                    {
                        // Growth factors lie in [1, 2) and the phase shifts forward by up to 4;
                        // e.g. ampFactor = 1.5 turns amplitude 20 into 30.
                        float ampFactor = 1 + (float)(rnd.NextDouble());
                        float freqFactor = 1 + (float)(rnd.NextDouble());
                        float phaseShift = (float)(rnd.NextDouble());
                        genes[i].amplitude = genes[i].amplitude * ampFactor;
                        genes[i].frequency = genes[i].frequency * freqFactor;
                        genes[i].phase = genes[i].phase + phaseShift * 4.0f;
                    }
                    else if (z == 2)
                    {
                        // Shrink factors lie in [0.5, 1) and the phase moves back by up to 4; for
                        // example, a factor of 0.75 turns amplitude 20 into 15.
                        float ampFactor = 0.5f + (float)(rnd.NextDouble() * 0.5);
                        float freqFactor = 0.5f + (float)(rnd.NextDouble() * 0.5);
                        float phaseShift = (float)(rnd.NextDouble());
                        genes[i].amplitude = genes[i].amplitude * ampFactor;
                        genes[i].frequency = genes[i].frequency * freqFactor;
                        genes[i].phase = genes[i].phase - phaseShift * 4.0f;
                    }
                }
            }
            // Half of the calls change the length, split evenly: a 25% chance to append one random
            // gene and a 25% chance to drop the last one.
            int j = rnd.Next(0, 100);
            if (j < 50)
            {
                j = rnd.Next(0, 100);
                if (j < 50)
                {
                    // Appends only while a free slot remains in the 100-slot array.
                    if (geneCount < genes.Length)
                    {
                        genes[geneCount].amplitude = (float)(rnd.NextDouble() * height * 2.0);
                        genes[geneCount].frequency = (float)(rnd.NextDouble() * 2.0);
                        genes[geneCount].phase = (float)(rnd.NextDouble() * 2.0 * Math.PI);
                        geneCount = geneCount + 1;
                    }
                }
                else
                {
                    // Never drops below 3 genes.
                    if (geneCount > 3)
                    {
                        geneCount = geneCount - 1;
                    }
                }
            }
        }

        // Simple HazelTree like operator.
        public void crossBreedA(DNA a, DNA b)
        {
             // Both parents hold the first shared genes; a cut point in [0, shared) takes genes
             // before it from a and the rest from b. When shared is 0, Next(0, 0) returns 0 and
             // nothing is shared.
             int shared = Math.Min(a.geneCount, b.geneCount);
             int cut = rnd.Next(0, shared);
             for(int i = 0; i < cut; i++)
             {
                 genes[i] = a.genes[i];
             }
             for(int i = cut; i < shared; i++)
             {
                 genes[i] = b.genes[i];
             }
             // The longer parent supplies the tail. When the counts are equal, the else branch
             // copies nothing and takes b's count, which is the same.
             if(a.geneCount > b.geneCount)
             {
                 for(int i = shared; i < a.geneCount; i++)
                 {
                     genes[i] = a.genes[i];
                 }
                 geneCount = a.geneCount;
             }
             else
             {
                 for(int i = shared; i < b.geneCount; i++)
                 {
                     genes[i] = b.genes[i];
                 }
                 geneCount = b.geneCount;
             }
        }

        // A simple implementation of a Boltzman Crossover.
        public void crossBreedB(DNA a, DNA b)
        {
            // For each shared index, Next(0, 6) gives a 1/6 chance to copy a, 1/6 to copy b, 1/3
            // to blend all three values with one weight and 1/3 to blend each value with its own
            // weight.
            int min = Math.Min(a.geneCount, b.geneCount);
            for (int i = 0; i < min; i++)
            {

                int z = rnd.Next(0, 6);
                if (z == 0)
                {
                    genes[i] = a.genes[i];
                }
                else if (z == 1)
                {
                    genes[i] = b.genes[i];
                }
                else if (z == 2 || z == 3)
                {
                    float t = (float)rnd.NextDouble();
                    // Linear interpolation from a toward b; for example, amplitudes 10 and 30 with
                    // t = 0.25 give 15.
                    genes[i].amplitude = a.genes[i].amplitude + (b.genes[i].amplitude - a.genes[i].amplitude) * t;
                    genes[i].frequency = a.genes[i].frequency + (b.genes[i].frequency - a.genes[i].frequency) * t;
                    genes[i].phase = a.genes[i].phase + (b.genes[i].phase - a.genes[i].phase) * t;
                }
                else if (z == 4 || z == 5)
                {
                    float ampWeight = (float)(rnd.NextDouble());
                    float freqWeight = (float)(rnd.NextDouble());
                    float phaseWeight = (float)(rnd.NextDouble());
                    genes[i].amplitude = a.genes[i].amplitude + (b.genes[i].amplitude - a.genes[i].amplitude) * ampWeight;
                    genes[i].frequency = a.genes[i].frequency + (b.genes[i].frequency - a.genes[i].frequency) * freqWeight;
                    genes[i].phase = a.genes[i].phase + (b.genes[i].phase - a.genes[i].phase) * phaseWeight;
                }
            }
            // Genes beyond the shared count come unchanged from the longer parent, as in
            // crossBreedA.
            if (a.geneCount > b.geneCount)
            {
                for (int i = min; i < a.geneCount; i++)
                {
                    genes[i] = a.genes[i];
                }
                geneCount = a.geneCount;
            }
            else
            {
                for (int i = min; i < b.geneCount; i++)
                {
                    genes[i] = b.genes[i];
                }
                geneCount = b.geneCount;
            }
        }

        // Standard fitness computation function.
        public void computeFitness(List<Vector2> points)
        {
            // Cost is rebuilt from zero on every call, so repeated calls do not accumulate.
            fitness = 0;
            for (int i = 0; i < points.Count; i++)
            {
                // Evaluates the same curve that draw plots, at each sample's x.
                float s = height * 0.5f;
                for (int j = 0; j < geneCount; j++)
                {
                    s = s + (float)(genes[j].amplitude * Math.Sin(genes[j].frequency * points[i].x + genes[j].phase));
                }

                float distance = s - points[i].y;
                // Half the squared residual; for example, a curve value of 110 against y = 100
                // adds 50.
                fitness = fitness + 0.5f * distance * distance;
            }
            // A penalty of 100 per gene favours shorter gene lists.
            fitness += 100f * geneCount;
            // -1 marks "not yet set", so the first gene seeds each maximum before Math.Max takes
            // over.
            float maxAmp = -1;
            float maxFre = -1;

            for (int j = 0; j < geneCount; j++)
            {
                if (maxAmp < 0)
                {
                    maxAmp = genes[j].amplitude;
                }
                else
                {
                    maxAmp = Math.Max(maxAmp, genes[j].amplitude);
                }
                if (maxFre < 0)
                {
                    maxFre = genes[j].frequency;
                }
                else
                {
                    maxFre = Math.Max(maxFre, genes[j].frequency);
                }
            }
            // Penalises curves that are both tall and fast; for example, a largest amplitude of 50
            // and a largest frequency of 0.2 add 1000.
            fitness = fitness + maxAmp * maxFre * 100;
        }

        // Standard drawing function.
        public void draw(Graphics canvas, Color c, int size)
        {
            // The pen is shared by all DNA instances, so drawing changes its colour and width for
            // every user.
            DEFAULT_PEN.Color = c;
            DEFAULT_PEN.Width = size;
            // prevY carries the previous sample so that each segment joins the point before it.
            float prevY = 0;
            float curY = 0;
            for (int i = 0; i < width; i+=2)
            {
                // At x = 0 both ends get the same value, so the first segment from x = -2 is flat.
                if(i == 0)
                {
                    prevY = height * 0.5f;
                    for (int j = 0; j < geneCount; j++)
                    {
                        prevY += (float)(genes[j].amplitude * Math.Sin(genes[j].frequency * (i) + genes[j].phase));
                    }
                    curY = prevY;
                }
                else
                {
                    curY = height * 0.5f;
                    for (int j = 0; j < geneCount; j++)
                    {
                        curY += (float)(genes[j].amplitude * Math.Sin(genes[j].frequency * (i) + genes[j].phase));
                    }
                }
                canvas.DrawLine(DEFAULT_PEN, i - 2, prevY, i, curY);
                prevY = curY;
            }
        }
    }
}
