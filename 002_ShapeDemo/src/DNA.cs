/*
 * Holds one candidate shape as a list of 2D points and scores it against fixtures: fixed target
 * points, distances between two points, and angles at a middle point. The score adds squared
 * errors and divides by one more than the fixture count, so lower is better, and CompareTo sorts
 * ascending by it. crossBreed refills a candidate's points from two parents, applyFixtures nudges
 * the points toward each fixture directly, and draw renders the closed polygon. All instances
 * share one Random and the static pen, brush and font, so each draw call recolours the shared pen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OpenGL4NetMath;

using System.Drawing;

namespace ShapeDemo
{
    class DNA : IComparable<DNA>
    {
        /// <summary>
        /// Shared by every instance; draw overwrites its colour and width before each use, so it
        /// holds whatever the last caller set.
        /// </summary>
        public static Pen DEFAULT_PEN = new Pen(new SolidBrush(Color.Black));
        public static Brush DEFAULT_BRUSH = new SolidBrush(Color.Blue);
        public static Font DEFAULT_FONT = new Font("Arial", 16f);

        /// <summary>
        /// Orders by fitness ascending so that a sorted list puts the lowest-error candidate first;
        /// equal fitness returns 0, which leaves their order to the sort.
        /// </summary>
        public int CompareTo(DNA d)
        {
            if (fitness < d.fitness)
                return -1;
            else if (fitness > d.fitness)
                return 1;
            else
                return 0;
        }

        private static Random rnd = new Random();
        private int maximumX;
        private int maximumY;
        public List<Vector2> genes = new List<Vector2>();
        /// <summary>
        /// Starts large so an unscored candidate sorts behind scored ones; computeFitness
        /// overwrites it.
        /// </summary>
        public float fitness = 1000000f;

        //Reset genes with Random values
        public DNA(int maxX, int maxY, int pointCount)
        {
            maximumX = maxX;
            maximumY = maxY;
            reset(pointCount);
        }
        /// <summary>
        /// Appends rather than replaces, so calling it on a filled candidate grows the point list.
        /// Coordinates are integers in [0, maxX) and [0, maxY), since Random.Next excludes its
        /// upper bound.
        /// </summary>
        public void reset(int pointCount)
        {
            for (int i=0; i<pointCount; i++)
                genes.Add(new Vector2(rnd.Next(0, maximumX), rnd.Next(0, maximumY))); 
        }

        //breed with another DNA
        public void crossBreed(DNA a, DNA b)
        {

            Vector2 expand;
            for (int i=0; i<genes.Count; ++i){
                Vector2 val;
                // Picks one of seven rules per point with equal odds: copy either parent, take
                // their midpoint, take a random point on the segment between them, jitter either
                // parent by up to 40 units per axis (Next(-1000,1000)/25 spans -40 to 39.96), or
                // draw a fresh random point. Both parents need at least as many points as this
                // candidate.
                switch (rnd.Next(0,7)){
                    case 0:
                        val = a.genes[i]; break;
                    case 1: 
                        val = b.genes[i]; break; 
                    case 2:
                        val = (a.genes[i]+b.genes[i])*0.5f; break;
                    case 3:
                        val = (a.genes[i] + ( (b.genes[i]-a.genes[i])*(float)rnd.NextDouble() ) ); break;
                    case 4:
                        expand = new Vector2(rnd.Next(-1000,1000)/25.0f, rnd.Next(-1000,1000)/25.0f);
                        val = a.genes[i] + expand; break;
                    case 5:
                        expand = new Vector2(rnd.Next(-1000, 1000) / 25.0f, rnd.Next(-1000, 1000) / 25.0f);
                        val = b.genes[i] + expand; break;
                    default:
                        val = new Vector2(rnd.Next(0, maximumX), rnd.Next(0, maximumY)); break;
                }

                // Points outside the area are placed 10 units inside the crossed edge rather than
                // onto it; e.g. x = -5 becomes 10 and x = maxX + 3 becomes maxX - 10.
                if (val.x < 0)
                    val.x = 10;
                if (val.x > maximumX)
                    val.x = maximumX-10;
                if (val.y < 0)
                    val.y = 10;
                if (val.y > maximumY)
                    val.y = maximumY-10;

                //assign value
                genes[i] = val;
            }

        }

        /// <summary>
        /// Adds one squared error per fixture: the squared distance from a point to its target, the
        /// squared gap between the wanted and actual distance of two points, or the squared gap in
        /// degrees between the wanted and measured angle. Fixture IDs index straight into genes
        /// here, so each must be a valid point index.
        /// </summary>
        public void computeFitness(List<Fixture> fixtures)
        {

            fitness = 0;

            Vector2 normal = new Vector2(0, 0);

            for (int i = 0; i < fixtures.Count; ++i){
            
                FixtureType type = fixtures[i].getFixtureType();

                switch (type)
                {
                    case FixtureType.FIXTURE_TYPE_POINT:
                        fitness += (genes[fixtures[i].getID(0)] - fixtures[i].getPoint()).SqrLength;
                        break;
                    case FixtureType.FIXTURE_TYPE_DISTANCE:
                        float currentDist = (genes[fixtures[i].getID(0)] - genes[fixtures[i].getID(1)]).Length;
                        float distDiff = fixtures[i].getValue() - currentDist;
                        fitness += distDiff * distDiff;
                        break;
                    case FixtureType.FIXTURE_TYPE_ANGLE:
                        // The angle at point 1 runs from the ray toward point 0 to the ray toward
                        // point 2, and it is measured in degrees over the full 0 to 360 range.
                        Vector2 v1 = genes[fixtures[i].getID(0)] - genes[fixtures[i].getID(1)];
                        Vector2 v2 = genes[fixtures[i].getID(2)] - genes[fixtures[i].getID(1)];
                        v1.Normalize();
                        v2.Normalize();


                        float c = Vector2.Dot(v1, v2);
                        normal.x = -v1.y;
                        normal.y = v1.x;
                        float dotN = Vector2.Dot(normal, v2);

                        // Rounding can push the dot product of two unit vectors slightly past ±1,
                        // and Acos returns NaN there; clamping keeps the angle defined.
                        if (c < -1)
                            c = -1;
                        if (c > 1)
                            c = 1;
                        float angle = (float)(Math.Acos(c) * 180 / Math.PI);
                        // A negative dot with v1's left normal means v2 lies clockwise, so the
                        // angle is taken past 180. A 90° clockwise turn gives 360 - acos 90 = 270.
                        if (dotN < 0)
                            angle = 360 - angle;

                        float angleDiff = Math.Abs(angle - fixtures[i].getValue());
                        fitness += angleDiff * angleDiff;

                        break;
                    default:
                        break;
                }
                          
            }

            // With count + 1 as the divisor it is never zero, even for an empty list; e.g. three
            // fixtures with errors 4, 0 and 2 give 6 / 4 = 1.5.
            fitness /= (1 + fixtures.Count); //Normalize fitness per fixture
        }

        //Draw the outline of the shape
        public void draw(Graphics canvas, Color c, int size, bool showSides)
        {

            DEFAULT_PEN.Color = c;
            DEFAULT_PEN.Width = size;
            // The modulo links the last point back to the first, so the outline is closed. With
            // showSides, each edge is labelled with its rounded length at its midpoint.
            for (int a=0; a<genes.Count; ++a)
            {
                int b = (a + 1) % genes.Count;
                canvas.DrawLine(DEFAULT_PEN, genes[a].x, genes[a].y, genes[b].x, genes[b].y);

                if (showSides)
                {
                    int L = (int)Math.Round((genes[a]-genes[b]).Length);
                    canvas.DrawString("" + L, DEFAULT_FONT, DEFAULT_BRUSH, 0.5f*(genes[a].x + genes[b].x), (int)(0.5f*(genes[a].y + genes[b].y)));
                }
            }

        }


        //A collection of fast geometry projection functions
        private void applyPointFixture(int pointID, Vector2 p)
        {
            // Moves one point toward its target by a capped step. A gap longer than 3 is cut to
            // length 3 and then quartered, so one call moves the point at most 0.75; e.g. a target
            // 10 units away gives 0.75 and one 2 units away gives 0.5. Out-of-range IDs and points
            // already within 0.01 of the target are left alone.
            if (pointID < 0 || pointID >= genes.Count)
                return;

            Vector2 displacement = p - genes[pointID];
            float sqrDist = displacement.SqrLength;
            if (sqrDist < 0.0001)
                return;
            
            if (sqrDist > 9)
            {
                displacement.Normalize();
                displacement.Mult(3);
            }
             
            displacement.Mult(0.5f);
            displacement.Mult(0.5f);
            if (displacement.SqrLength > sqrDist)
            {
                displacement.Normalize();
                displacement *= (float)Math.Sqrt(sqrDist);
            }

            genes[pointID] += displacement;
        }

        /// <summary>
        /// Runs each fixture's projection once, in list order. Each projection reads the points as
        /// the earlier fixtures in the same pass left them.
        /// </summary>
        public void applyFixtures(List<Fixture> fixtures)
        {
            for (int i = 0; i < fixtures.Count; ++i)
            {

                FixtureType type = fixtures[i].getFixtureType();

                switch (type)
                {
                    case FixtureType.FIXTURE_TYPE_POINT:
                        applyPointFixture(fixtures[i].getID(0), fixtures[i].getPoint());
                        break;
                    case FixtureType.FIXTURE_TYPE_DISTANCE:
                        applyDistanceFixture(fixtures[i].getID(0), fixtures[i].getID(1), fixtures[i].getValue());
                        break;
                    case FixtureType.FIXTURE_TYPE_ANGLE:
                        applyAngleFixture(fixtures[i].getID(0), fixtures[i].getID(1), fixtures[i].getID(2), fixtures[i].getValue());
                        break;
                    default:
                        break;
                }
            }//end of loop
        }

        /// <summary>
        /// Moves two points apart or together by equal amounts along the line that joins them. The
        /// vector points from point 1 to point 0, so adding it to point 0 and subtracting it from
        /// point 1 widens the gap; it is flipped when the gap is too long. E.g. wanted 10 and
        /// current 5: ratio = (100 - 25) / 100 = 0.75, so each point moves 0.375 outward.
        /// </summary>
        private void applyDistanceFixture(int pointID0, int pointID1, float distance)
        {
            if (pointID0 < 0 || pointID0 >= genes.Count)
                return;
            if (pointID1 < 0 || pointID1 >= genes.Count)
                return;

            Vector2 displacement = genes[pointID0] - genes[pointID1];
            float requiredDistSqr = distance*distance;
            float currentDistSqr = displacement.SqrLength;
            if (currentDistSqr < 0.0001)
                return;

            if (requiredDistSqr < currentDistSqr)
                displacement.Mult(-1);

            // At or below unit length the raw vector is kept, so points closer than 1 take
            // proportionally smaller steps.
            if (currentDistSqr > 1)
                displacement.Normalize();

            float ratio = Math.Abs(requiredDistSqr - currentDistSqr) / Math.Max(requiredDistSqr, currentDistSqr);

            displacement.Mult(0.5f);
            displacement.Mult(ratio);
            // Caps each point's move at half the current distance.
            if (displacement.SqrLength > currentDistSqr*0.25f)
            {
                displacement.Normalize();
                displacement *= (float)Math.Sqrt(currentDistSqr*0.25f);
            }

            genes[pointID0] += displacement;
            genes[pointID1] -= displacement;

        }   

        /// <summary>
        /// Turns the two outer rays about the middle point in opposite directions to shrink the gap
        /// between the measured angle and ccwAngle, both in degrees.
        /// </summary>
        private void applyAngleFixture(int pointID0, int pointID1, int pointID2, float ccwAngle)
        {
            if (pointID0 < 0 || pointID0 >= genes.Count)
                return;
            if (pointID1 < 0 || pointID1 >= genes.Count)
                return;
            if (pointID2 < 0 || pointID2 >= genes.Count)
                return;

            Vector2 v1 = genes[pointID0] - genes[pointID1];
            Vector2 v2 = genes[pointID2] - genes[pointID1];

            if (v1.SqrLength < 0.0001 || v2.SqrLength < 0.0001)
                return;

            Vector3 vv1 = new Vector3(v1.x, v1.y, 0);
            Vector3 vv2 = new Vector3(v2.x,v2.y, 0);
            // The z of this cross product has the same sign as the left-normal dot in
            // computeFitness, so both methods measure the angle the same way.
            Vector3 vv3 = Vector3.Cross(vv1, vv2);

            Vector3 vn1;
            vn1.x = vv1.x; vn1.y = vv1.y; vn1.z = 0;
            vn1.Normalize();
            Vector3 vn2;
            vn2.x = vv2.x; vn2.y = vv2.y; vn2.z = 0;
            vn2.Normalize();

            float dotV1V2 = Vector3.Dot(vn1, vn2);

            if (dotV1V2 < -1)
                dotV1V2 = -1;
            if (dotV1V2 > 1)
                dotV1V2 = 1;

            float v1v2Angle = (float)(Math.Acos(dotV1V2) * 180 / Math.PI);
            if (vv3.z < 0)
                v1v2Angle = 360 - v1v2Angle;

            // When the target and measured angles lie on opposite sides of 180, no rotation is
            // done. The middle point moves 1.5 times its offset to the midpoint of the outer
            // points, which leaves it past that midpoint.
            if ((ccwAngle > 180 && v1v2Angle < 180) || (ccwAngle < 180 && v1v2Angle > 180))
            {
                Vector2 matchEndPosition = (genes[pointID0] + genes[pointID2]) * 0.5f; //Mean position of the horn points
                Vector2 pushApart = (matchEndPosition - genes[pointID1]) * 1.5f;
                genes[pointID1] += pushApart;
                return;
            }

            // Theta starts as half the error, is limited to a magnitude of 1, then halved and
            // scaled. E.g. target 90 and measured 80 give 5, then 1, then 0.5, and ratio 89.5 / 90
            // leaves about 0.497.
            float theta = (ccwAngle - v1v2Angle)*0.5f;
            float halfError = Math.Abs(theta);

            if (Math.Abs(theta) > 1)
                theta /= Math.Abs(theta);

            theta *= 0.5f;
            float ratio = Math.Abs(ccwAngle - theta) / Math.Max(ccwAngle, theta);
            theta *= ratio;
            if (Math.Abs(theta) > halfError)
                theta = (Math.Sign(theta))*halfError;

            // Point 0's ray turns by -theta and point 2's by +theta; only the change of each ray
            // is kept as the move for its outer point.
            Matrix m0 = Matrix.Rotation(-theta, 0, 0, 1);
            Matrix m1 = Matrix.Rotation(theta, 0, 0, 1);

            Vector3 r0 = Vector3.Mult(m0, vv1);
            Vector3 r1 = Vector3.Mult(m1, vv2);

            Vector3 d1 = r0 - vv1;
            Vector3 d2 = r1 - vv2;

            v1.x = d1.x; v1.y = d1.y;
            v2.x = d2.x; v2.y = d2.y;

            // The middle point takes the opposite of both moves, so the sum of the three positions
            // stays the same when the three IDs differ.
            genes[pointID1] -= v1;
            genes[pointID1] -= v2;

            genes[pointID0] += v1;
            genes[pointID2] += v2;

        }

    }
}
