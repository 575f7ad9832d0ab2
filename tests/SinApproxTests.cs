/*
 * Samples a sine wave around y=250, runs the genetic solver for 3000 generations, and requires its
 * best fitness to be under a fifth of the flat line's halved squared error.
 */
using System;
using System.Collections.Generic;
using OpenGL4NetMath;
using SinApprox;
using Xunit;

namespace Tests
{
    public class SinApproxTests
    {
        [Fact]
        public void bestCurveFitsSinePointsFarBetterThanTheFlatMiddleLine()
        {
            List<Vector2> points = new List<Vector2>();
            float flatScore = 0;
            for (int x = 20; x < 760; x += 20)
            {
                float offset = (float)(100 * Math.Sin(x / 60.0));
                points.Add(new Vector2(x, 250 + offset));
                // Halved squared distance from y=250; x=60 gives offset ≈84.1, adding ≈3540.
                flatScore += 0.5f * offset * offset;
            }
            GASolver solver = new GASolver(760, 500, points);

            for (int i = 0; i < 3000; ++i)
                solver.step();

            Assert.Equal(3000, solver.getGeneration());
            // Lower fitness counts as better here.
            Assert.True(solver.getBestFitness() < flatScore / 5, solver.getBestFitness() + " vs flat " + flatScore);
        }
    }
}
