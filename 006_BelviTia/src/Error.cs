using BelviTia;
using System;

/// <summary>
/// An error ognject
/// </summary>
internal class Error : BelviTia.ICNHV2Error
{
    protected BelviTia.CNHV2ErrorType errorType;
    protected string errorText;

    /// <summary>
    /// Constructor
    /// </summary>
    public Error()
    {
    }

    /// <summary>
    /// Sets the type and text of this error
    /// </summary>
    /// <param name="type">the type</param>
    /// <param name="text">the text</param>
    public void SetError(BelviTia.CNHV2ErrorType type, string text)
    {
        // Type and text stay at their defaults until this is called.
        this.errorType = type;
        this.errorText = text;
    }

    /// <summary>
    /// returns this->errorType
    /// </summary>
    public BelviTia.CNHV2ErrorType Type
    {
        get
        {
            return this.errorType;
        }
    }

    /// <summary>
    /// returns this->errorText
    /// </summary>
    public string Text
    {
        get
        {
            return this.errorText;
        }
    }

}
