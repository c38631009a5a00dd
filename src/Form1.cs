/*
 * Moves a small window diagonally around the primary screen and reverses each axis when the window
 * reaches a screen edge. A timer started on Load moves it every 20 ms. The shared isMoving flag
 * lets a mouse click pause the window, and the next click resumes it with new random speeds.
 * Pressing A exits the application.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Idiot_selg
{
    public class Form1 : Form
    {
        private Timer timer;
        private Random random;
        private System.ComponentModel.IContainer components;
        private int moveSpeedX = 20;
        private int moveSpeedY = 20;
        private bool isMoving = true;

        public Form1()
        {
            InitializeComponent();
            // Manual placement makes Windows use the Location set below instead of choosing its
            // own.
            StartPosition = FormStartPosition.Manual;
            // These run after InitializeComponent, so this 300x200 size replaces the designer's
            // ClientSize.
            Width = 300;
            Height = 200;
            Location = new Point(100, 100);
            timer = new Timer();
            timer.Interval = 20;
            timer.Tick += new EventHandler(Timer_Tick);

            random = new Random();

            this.KeyPress += new KeyPressEventHandler(Form1_KeyPress);
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            timer.Start();
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            if (isMoving)
            {
                // The window moves before the bounds check, so it can pass an edge by up to one
                // step before turning back.
                Location = new Point(Location.X + moveSpeedX, Location.Y + moveSpeedY);
                Rectangle screenBounds = Screen.PrimaryScreen.Bounds;
                if (Location.X <= 0 || Location.X + Width >= screenBounds.Width)
                {
                    moveSpeedX = -moveSpeedX;
                }
                if (Location.Y <= 0 || Location.Y + Height >= screenBounds.Height)
                {
                    moveSpeedY = -moveSpeedY;
                }
            }
        }

        private void Form1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 'a' || e.KeyChar == 'A')
            {
                Application.Exit();
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (isMoving)
            {
                // Pausing keeps the current speeds; only resuming replaces them.
                isMoving = false;
            }
            else
            {
                isMoving = true;
                // Next(5, 15) gives a speed of 5 to 14 pixels, and Next(0, 2) picks its sign. For
                // example, 9 with a 1 gives -9, which moves the window left.
                moveSpeedX = random.Next(5, 15) * (random.Next(0, 2) == 0 ? 1 : -1);
                moveSpeedY = random.Next(5, 15) * (random.Next(0, 2) == 0 ? 1 : -1);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(445, 355);
            this.Name = "Form1";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Leck";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
