/*
 * A dialog for editing a model's per-axis scale factors and the matching dimensions, keeping the
 * two in step as the user types and handing the result back through public fields. The constructor
 * fills the boxes and baseline fields from a ScaleProperty after resetting near-zero scales to 1.
 * KeyPress handlers record whether a scale box or a size box was typed in last, and each
 * TextChanged handler updates the opposite box only for that side, so a computed update does not
 * echo back. Apply validates and parses all six boxes, picks a datum and closes with OK, after
 * which the caller reads the fields.
 */
using System;
using System.Windows.Forms;

namespace FenneLin.DialogForm
{
    public partial class ModelScale : Form
    {
        /// <summary>
        /// Scale factors at open. The handlers divide typed values by these as a fixed baseline
        /// until Apply overwrites them with the parsed results.
        /// </summary>
        public float ScaleX = 0;
        public float ScaleY = 0;
        public float ScaleZ = 0;

        /// <summary>
        /// Dimensions paired with ScaleX/Y/Z: a size of modelLength corresponds to a scale of
        /// ScaleX, and the same holds for the other axes.
        /// </summary>
        public float modelLength = 0;
        public float modelWidth = 0;
        public float modelHeight = 0;

        public bool IsEqualScale = false;

        /// <summary>
        /// Which kind of box last received a key press. After any key press exactly one is true.
        /// Text set in code raises no KeyPress, so cross-updates leave these flags unchanged.
        /// </summary>
        public bool m_scale = false;
        public bool m_size = false;
        /// <summary>
        /// Written only by Apply. It is Center whenever the datum checkbox is unchecked.
        /// </summary>
        public FenneLin.Action3D.ScaleDatum scaleDatum;
   
        public ModelScale()
        {
            InitializeComponent();         
        }

        /// <summary>
        /// judgeScale runs first so the boxes show normalized values. Setting the lock checkbox
        /// raises its CheckedChanged handler, which disables the Y and Z boxes. Both flags are
        /// still false here, so the scale and size cross-updates stay off while the boxes are
        /// filled.
        /// </summary>
        public ModelScale(FenneLin.Action3D.ScaleProperty scaleProperty)
        {
            InitializeComponent();
            judgeScale(ref scaleProperty);
            checkBox_equalLock.Checked = scaleProperty.IsEqualScale;

            
            this.txt_scaleX.Text = Convert.ToString(scaleProperty.ScaleX.ToString("F3"));
            this.numericTextBox_scaleY.Text = Convert.ToString(scaleProperty.ScaleY.ToString("F3"));
            this.numericTextBox_scaleZ.Text = Convert.ToString(scaleProperty.ScaleZ.ToString("F3"));


            this.numericTextBox_sizeX.Text = Convert.ToString(scaleProperty.Length.ToString("F3"));
            this.numericTextBox_sizeY.Text = Convert.ToString(scaleProperty.Width.ToString("F3"));
            this.numericTextBox_sizeZ.Text = Convert.ToString(scaleProperty.Height.ToString("F3"));
            this.IsEqualScale = scaleProperty.IsEqualScale;

            this.ScaleX = scaleProperty.ScaleX;
            this.ScaleY = scaleProperty.ScaleY;
            this.ScaleZ = scaleProperty.ScaleZ;

            this.modelLength = scaleProperty.Length;
            this.modelWidth = scaleProperty.Width;
            this.modelHeight = scaleProperty.Height;
         }

        /// <summary>
        /// Passed by ref so the reset reaches the constructor. If any axis is below 0.001, all
        /// three become 1 and equal scaling is forced on, e.g. (2, 0.0005, 3) becomes (1, 1, 1).
        /// The last-scale values are reset separately and leave the lock alone.
        /// </summary>
        private void judgeScale(ref FenneLin.Action3D.ScaleProperty scaleProperty)
        {
            if (scaleProperty.ScaleX < 0.001 || scaleProperty.ScaleY < 0.001 || scaleProperty.ScaleZ < 0.001)
            {
                scaleProperty.ScaleX = 1;
                scaleProperty.ScaleY = 1;
                scaleProperty.ScaleZ = 1;
                scaleProperty.IsEqualScale = true;
            }
            if (scaleProperty.lastScaleX < 0.001 || scaleProperty.lastScaleY < 0.001 || scaleProperty.lastScaleZ < 0.001)
            {
                scaleProperty.lastScaleX = 1;
                scaleProperty.lastScaleY = 1;
                scaleProperty.lastScaleZ = 1;
            }
        }
        /// <summary>
        /// Checks all six boxes together through the NumericTextBox helper, whose result gates
        /// Apply.
        /// </summary>
        private bool valueStatus()
        {
            NumericTextBox.NumericTextBox[] textBoxes = new NumericTextBox.NumericTextBox[6] { this.txt_scaleX, this.numericTextBox_scaleY, this.numericTextBox_scaleZ,
                                                                                  this.numericTextBox_sizeX,this.numericTextBox_sizeY,this.numericTextBox_sizeZ};
            return NumericTextBox.NumericTextBox.ValidateTextBoxesAndShowError(textBoxes);
        }

        /// <summary>
        /// On failure the dialog stays open and the fields keep their old values. The radio buttons
        /// share one group box and center starts checked, so normally exactly one matches. If none
        /// does, scaleDatum keeps its earlier value.
        /// </summary>
        private void buttonX_apply_Click(object sender, EventArgs e)
        {
            if (!valueStatus())
                MessageBox.Show(TDResource._6);
            else
            {
                this.IsEqualScale = this.checkBox_equalLock.Checked;

                this.ScaleX = float.Parse(this.txt_scaleX.Text);
                this.ScaleY = float.Parse(this.numericTextBox_scaleY.Text);
                this.ScaleZ = float.Parse(this.numericTextBox_scaleZ.Text);

                this.modelLength = float.Parse(this.numericTextBox_sizeX.Text);
                this.modelWidth = float.Parse(this.numericTextBox_sizeY.Text);
                this.modelHeight = float.Parse(this.numericTextBox_sizeZ.Text);
                if (checkBoxX_scaleDatum.Checked)
                {
                    if (radioButton_center.Checked)
                    {
                        this.scaleDatum =  FenneLin.Action3D.ScaleDatum.Center;
                    }
                    else if (radioButton_top.Checked)
                    {
                        this.scaleDatum = FenneLin.Action3D.ScaleDatum.Top;
                    }
                    else if (radioButton_bottom.Checked)
                    {
                        this.scaleDatum = FenneLin.Action3D.ScaleDatum.Buttom;
                    }
                    else if (radioButton_left.Checked)
                    {
                        this.scaleDatum = FenneLin.Action3D.ScaleDatum.Left;
                    }
                    else if (radioButton_right.Checked)
                    {
                        this.scaleDatum = FenneLin.Action3D.ScaleDatum.Right;
                    }
                    else if (radioButton_front.Checked)
                    {
                        this.scaleDatum = FenneLin.Action3D.ScaleDatum.Front;
                    }
                    else if (radioButton_back.Checked)
                    {
                        this.scaleDatum =FenneLin.Action3D.ScaleDatum.Back;
                    }
                }
                else
                {
                    this.scaleDatum = FenneLin.Action3D.ScaleDatum.Center;
                }
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void buttonX_cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// With the lock on, only the X boxes stay editable, and the X handlers drive Y and Z.
        /// </summary>
        private void checkBox_equalLock_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_equalLock.Checked == true)
            {
                this.numericTextBox_scaleY.Enabled = false;
                this.numericTextBox_scaleZ.Enabled = false;

                this.numericTextBox_sizeY.Enabled = false;
                this.numericTextBox_sizeZ.Enabled = false;
            }
            else
            {
                this.numericTextBox_scaleY.Enabled = true;
                this.numericTextBox_scaleZ.Enabled = true;

                this.numericTextBox_sizeY.Enabled = true;
                this.numericTextBox_sizeZ.Enabled = true;
            }
        }

        /// <summary>
        /// When the user is typing a scale, the new size is the typed scale divided by the baseline
        /// scale, times the baseline length. For example, with ScaleX 2 and modelLength 100, typing
        /// 3 gives a size of 150. With the lock on, the text is copied into the Y and Z scale
        /// boxes, whose own handlers then update their sizes.
        /// </summary>
        private void txt_scaleX_TextChanged(object sender, EventArgs e)
        {
            float value;
            if (this.m_scale&&!this.m_size && float.TryParse(this.txt_scaleX.Text, out value))
            {
                this.numericTextBox_sizeX.Text = (value / this.ScaleX * modelLength).ToString();
            }

            if (this.checkBox_equalLock.Checked == true)
            {
                this.numericTextBox_scaleY.Text = this.txt_scaleX.Text;
                this.numericTextBox_scaleZ.Text = this.txt_scaleX.Text;              
            }
        }

        /// <summary>
        /// Marks the scale side as the one being edited.
        /// </summary>
        private void txt_scaleX_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.m_scale = true;
            this.m_size = false;
        }

        /// <summary>
        /// The reverse of the scale-X handler: with modelLength 100 and ScaleX 2, typing 150 gives
        /// a scale of 3. The lock branch ignores the flags, so it also runs when a scale edit
        /// rewrites this box. It keeps the model proportions, so the Y size becomes value /
        /// modelLength * modelWidth.
        /// </summary>
        private void numericTextBox_sizeX_TextChanged(object sender, EventArgs e)
        {
            float value;
            bool parsed = float.TryParse(this.numericTextBox_sizeX.Text, out value);
            if (!this.m_scale && this.m_size && parsed)
            {
                this.txt_scaleX.Text = (value / modelLength * this.ScaleX).ToString();
            }

            if (this.checkBox_equalLock.Checked == true && parsed)
            {
                this.numericTextBox_sizeY.Text = (value / modelLength * modelWidth).ToString();
                this.numericTextBox_sizeZ.Text = (value / modelLength * modelHeight).ToString();
            }
        }

        /// <summary>
        /// Marks the size side as the one being edited.
        /// </summary>
        private void numericTextBox_sizeX_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.m_scale = false;
            this.m_size = true;
        }
        /// <summary>
        /// Y counterpart of the scale-X handler, using ScaleY and modelWidth, without a lock
        /// branch.
        /// </summary>
        private void numericTextBox_scaleY_TextChanged(object sender, EventArgs e)
        {
            float value;
            if (this.m_scale && !this.m_size && float.TryParse(this.numericTextBox_scaleY.Text, out value))
            {
                this.numericTextBox_sizeY.Text = (value / this.ScaleY * modelWidth).ToString();
            }
        }

        private void numericTextBox_scaleY_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.m_scale = true;
            this.m_size = false;
        }
        /// <summary>
        /// Y size to Y scale: value / modelWidth * ScaleY.
        /// </summary>
        private void numericTextBox_sizeY_TextChanged(object sender, EventArgs e)
        {
            float value;
            if (!this.m_scale && this.m_size && float.TryParse(this.numericTextBox_sizeY.Text, out value))
            {
                this.numericTextBox_scaleY.Text = (value / modelWidth * this.ScaleY).ToString();
            }
        }

        private void numericTextBox_sizeY_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.m_scale = false;
            this.m_size = true;
        }
        /// <summary>
        /// Z counterpart, using ScaleZ and modelHeight.
        /// </summary>
        private void numericTextBox_scaleZ_TextChanged(object sender, EventArgs e)
        {
            float value;
            if (this.m_scale && !this.m_size && float.TryParse(this.numericTextBox_scaleZ.Text, out value))
            {
                this.numericTextBox_sizeZ.Text = (value / this.ScaleZ * modelHeight).ToString();
            }
        }

        private void numericTextBox_scaleZ_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.m_scale = true;
            this.m_size = false;
        }
        /// <summary>
        /// Z size to Z scale: value / modelHeight * ScaleZ.
        /// </summary>
        private void numericTextBox_sizeZ_TextChanged(object sender, EventArgs e)
        {
            float value;
            if (!this.m_scale && this.m_size && float.TryParse(this.numericTextBox_sizeZ.Text, out value))
            {
                this.numericTextBox_scaleZ.Text = (value / modelHeight * this.ScaleZ).ToString();
            }
        }

        private void numericTextBox_sizeZ_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.m_scale = false;
            this.m_size = true;
        }

        /// <summary>
        /// The datum choices are editable only while the checkbox is ticked, matching Apply, which
        /// reads the radio buttons only in that case.
        /// </summary>
        private void checkBoxX_scaleDatum_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxX_scaleDatum.Checked)
            {
                groupBox1.Enabled = true;
            }
            else {
                groupBox1.Enabled = false;
            }
        }
    }
}
