using System;
using System.Collections.Generic;
using System.Windows.Forms;

using OpenGL4NetMath;

namespace ShapeDemo
{
    /// <summary>
    /// Solves a house shape: a square under an equilateral roof, all sides 150, with its bottom-left
    /// corner pinned. Each timer tick runs one generation, fast or plain, until it is solved.
    /// </summary>
    public partial class wndMain : Form
    {
        private List<Fixture> fixtures = new List<Fixture>();
        private int pointCount = 5;
        private GASolver solver;

        public wndMain()
        {
            InitializeComponent();

            // Corners 0..4: bottom-left, bottom-right, top-right, roof top, top-left.
            fixtures.Add(new Fixture(0, new Vector2(300, 400)));
            fixtures.Add(new Fixture(0, 1, 150));
            fixtures.Add(new Fixture(1, 2, 150));
            fixtures.Add(new Fixture(2, 3, 150));
            fixtures.Add(new Fixture(3, 4, 150));
            fixtures.Add(new Fixture(4, 0, 150));
            fixtures.Add(new Fixture(4, 0, 1, 90));
            fixtures.Add(new Fixture(0, 1, 2, 90));
            fixtures.Add(new Fixture(1, 2, 3, 150));
            fixtures.Add(new Fixture(2, 3, 4, 60));
            fixtures.Add(new Fixture(3, 4, 0, 150));

            solver = new GASolver(picCanvas.Width, picCanvas.Height, fixtures, pointCount);
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            solver.reset(fixtures, pointCount);
            tmrStep.Start();
        }

        private void tmrStep_Tick(object sender, EventArgs e)
        {
            bool solved = chkFast.Checked ? solver.fastStep() : solver.step();
            if (solved)
                tmrStep.Stop();
            lblStatus.Text = "Generation: " + solver.getGeneration() + "   Best fitness: " + solver.getBestFitness();
            picCanvas.Invalidate();
        }

        private void picCanvas_Paint(object sender, PaintEventArgs e)
        {
            solver.draw(e.Graphics);
        }
    }
}
