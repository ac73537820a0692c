using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

/// <summary>Specialized panel control with an fully-customized border.</summary>
public class FCPanel : Panel
{
    #region Declarations ..................................................................................

    /// <summary>Flags for the distinct border line sides.</summary>
    bool borderDrawLeft   = false;
    bool borderDrawTop    = false;
    bool borderDrawRight  = false;
    bool borderDrawBottom = false;

    /// <summary>Border color for the distinct border line sides.</summary>
    Color borderColor     = SystemColors.WindowFrame;

    /// <summary>Border size for the distinct border line sides.</summary>
    int   borderSize      = 1;
    #endregion

    /// <summary>A resize redraws the whole panel, so no old right or bottom line stays inside it.</summary>
    public FCPanel()
    {
        ResizeRedraw = true;
    }

    #region Properties ....................................................................................

    /// <summary>Supress border style to normal.</summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public new BorderStyle BorderStyle { get; set; }

    /// <summary>Left border side line.</summary>
    public bool BorderDrawLeft
    {
        get { return borderDrawLeft; }
        set { borderDrawLeft = value; Invalidate(); }
    }

    /// <summary>Top border side line.</summary>
    public bool BorderDrawTop
    {
        get { return borderDrawTop; }
        set { borderDrawTop = value; Invalidate(); }
    }

    /// <summary>Right border side line.</summary>
    public bool BorderDrawRight
    {
        get { return borderDrawRight; }
        set { borderDrawRight = value; Invalidate(); }
    }

    /// <summary>Bottom border side line.</summary>
    public bool BorderDrawBottom
    {
        get { return borderDrawBottom; }
        set { borderDrawBottom = value; Invalidate(); }
    }

    /// <summary>Color for the thin line border drawn around this control.</summary>
    public Color BorderColor
    {
        get { return borderColor; }
        set { borderColor = value; Invalidate(); }
    }

    /// <summary>Size for the thin line border drawn around this control.</summary>
    public int BorderSize
    {
        get { return borderSize; }
        // Every side uses the same width; sizes of 0 or less draw no line.
        set { borderSize = value; Invalidate(); }
    }
    #endregion

    #region Event Handling ................................................................................

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        if (BorderSize <= 0) { return; } // DrawBorder refuses a negative width.
        // The border is drawn on top of the background after the base paint; sides that are
        // switched off are drawn in Transparent, so they draw nothing.
        ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle,
            BorderDrawLeft ? BorderColor : Color.Transparent, BorderSize, ButtonBorderStyle.Solid,
            BorderDrawTop  ? BorderColor : Color.Transparent, BorderSize, ButtonBorderStyle.Solid,
            BorderDrawRight? BorderColor : Color.Transparent, BorderSize, ButtonBorderStyle.Solid,
            BorderDrawBottom  ? BorderColor : Color.Transparent, BorderSize, ButtonBorderStyle.Solid);
    }
    #endregion
}
