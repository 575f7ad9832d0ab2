/*
 * Checks the shape GASolver and DNA fitness. fastStep must bring a pinned four-point dart to a
 * best fitness of at most 0.001 within 1000 generations. A single fixture of each kind must score
 * zero when it is met and half its squared miss otherwise.
 */
using System.Collections.Generic;
using OpenGL4NetMath;
using ShapeDemo;
using Xunit;

namespace Tests
{
    public class ShapeDemoTests
    {
        [Fact]
        public void fastStepSolvesADartWithPointDistanceAndAngleFixtures()
        {
            // A dart pinned at corner 0, with sides 50, 41, 41, 50 and a reflex corner at 2.
            List<Fixture> fixtures = new List<Fixture>();
            fixtures.Add(new Fixture(0, new Vector2(200, 100)));
            fixtures.Add(new Fixture(0, 1, 50));
            fixtures.Add(new Fixture(1, 2, 41));
            fixtures.Add(new Fixture(2, 3, 41));
            fixtures.Add(new Fixture(3, 0, 50));
            // The four angle fixtures add up to 360 degrees (106.2602 + 24.1895 + 205.3608 +
            // 24.1895), matching the corners of a quadrilateral.
            fixtures.Add(new Fixture(1, 0, 3, 106.2602f));
            fixtures.Add(new Fixture(2, 1, 0, 24.1895f));
            fixtures.Add(new Fixture(3, 2, 1, 205.3608f));
            fixtures.Add(new Fixture(0, 3, 2, 24.1895f));
            GASolver solver = new GASolver(400, 300, fixtures, 4);

            // The generation cap keeps the loop finite if fastStep never reports a solution.
            while (!solver.fastStep() && solver.getGeneration() < 1000)
            {
            }

            Assert.True(solver.getBestFitness() <= 0.001f, "best " + solver.getBestFitness());
        }

        [Fact]
        public void fitnessIsZeroForMetFixturesAndTheSquaredMissForEachKind()
        {
            // Arm (10, 0) and arm (-5, -5) about the corner at the origin: 225 degrees
            // counter-clockwise from the first arm to the second.
            DNA dna = new DNA(400, 300, 3);
            dna.genes[0] = new Vector2(10, 0);
            dna.genes[1] = new Vector2(0, 0);
            dna.genes[2] = new Vector2(-5, -5);

            Assert.Equal(0, score(dna, new Fixture(0, new Vector2(10, 0))), 3);
            Assert.Equal(0, score(dna, new Fixture(0, 1, 10)), 3);
            Assert.Equal(0, score(dna, new Fixture(0, 1, 2, 225)), 3);

            // One fixture divides the summed squared miss by 2.
            Assert.Equal(25 / 2f, score(dna, new Fixture(0, new Vector2(13, 4))), 3);
            // The misses are as follows. For the point, (13, 4) - (10, 0) is (3, 4), squared 25.
            // For the distance, 13 against 10 misses by 3, squared 9. For the angle, 215 against
            // 225 misses by 10 degrees, squared 100.
            Assert.Equal(9 / 2f, score(dna, new Fixture(0, 1, 13)), 3);
            Assert.Equal(100 / 2f, score(dna, new Fixture(0, 1, 2, 215)), 2);
        }

        private static float score(DNA dna, Fixture fixture)
        {
            dna.computeFitness(new List<Fixture> { fixture });
            return dna.fitness;
        }
    }
}
