using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using OpenGL4NetMath;

namespace SinApprox
{
    /// <summary>
    /// Left clicks on the canvas add points; the solver restarts on every new point, and each
    /// timer tick runs one generation.
    /// </summary>
    public partial class wndMain : Form
    {
        private List<Vector2> points = new List<Vector2>();
        private GASolver solver;

        public wndMain()
        {
            InitializeComponent();
            solver = new GASolver(picCanvas.Width, picCanvas.Height, points);
        }

        private void picCanvas_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            points.Add(new Vector2(e.X, e.Y));
            solver.reset(points);
        }

        private void tmrStep_Tick(object sender, EventArgs e)
        {
            solver.step();
            lblStatus.Text = "Generation: " + solver.getGeneration() + "   Best fitness: " + solver.getBestFitness();
            picCanvas.Invalidate();
        }

        private void picCanvas_Paint(object sender, PaintEventArgs e)
        {
            solver.draw(e.Graphics);
            // draw leaves the points out, so they are marked here on top of the curves.
            foreach (Vector2 p in points)
                e.Graphics.FillEllipse(Brushes.Blue, p.x - 4, p.y - 4, 8, 8);
        }
    }
}
