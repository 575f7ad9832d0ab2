/*
 * Checks that the linear-regression GASolver lowers its best fitness from above 1000 to below 1 on
 * collinear points, both with and without centring. It also checks that an empty point list can be
 * stepped and scores zero.
 */
using System.Collections.Generic;
using LinearRegression;
using OpenGL4NetMath;
using Xunit;

namespace Tests
{
    public class LinearRegressionTests
    {
        [Fact]
        public void bestLineSettlesOnPointsOfAKnownLineWithAndWithoutCentring()
        {
            foreach (bool centerData in new[] { false, true })
            {
                // The six points lie on y = 0.6x + 20, since each step adds 100 to x and 60 to y,
                // starting from (100, 80).
                List<Vector2> points = new List<Vector2>();
                for (int i = 0; i < 6; ++i)
                    points.Add(new Vector2(100 + 100 * i, 80 + 60 * i));
                GASolver solver = new GASolver(760, 500, points, centerData);
                float start = solver.getBestFitness();

                int steps = 0;
                while (!solver.step())
                    ++steps;

                // step must report false 5000 times before it first reports true.
                Assert.Equal(5000, steps);
                Assert.True(start > 1000, "start " + start);
                Assert.True(solver.getBestFitness() < 1, "centerData " + centerData + ": " + solver.getBestFitness());
            }
        }

        [Fact]
        public void emptyPointListStepsAndScoresZero()
        {
            GASolver solver = new GASolver(760, 500, new List<Vector2>(), true);
            for (int i = 0; i < 10; ++i)
                solver.step();
            Assert.Equal(0, solver.getBestFitness());
        }
    }
}
