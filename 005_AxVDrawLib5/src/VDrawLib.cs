/*
 * Small classes, each holding one set of event arguments in public fields, with no behaviour of
 * their own. Every constructor copies its parameters into the matching fields in declaration order
 * and does nothing else. There are no null, range or value checks, so null references and any
 * short or double values are stored unchanged. The fields are public and not readonly, so code
 * holding an instance can read or overwrite any of them after construction, including cancel and
 * dropEffect. The classes share no state and never call one another.
 */
using VDrawI5;
using Microsoft.Win32;
using System.Windows.Forms;

namespace AxVDrawLib5
{
        /// <summary>
        /// Holds a vdRender reference and a cancel value, and the constructor stores both exactly
        /// as passed, so a null render stays null.
        /// </summary>
        public class _DVdrawEvents_DrawBackgroundEvent
        {
            public VDrawI5.vdRender render;
            /// <summary>
            /// cancel is a short rather than a bool, and the constructor keeps whatever number it
            /// is given: -1 stays -1 and 1 stays 1, because nothing here maps it to true or false.
            /// </summary>
            public short cancel;
            public _DVdrawEvents_DrawBackgroundEvent(VDrawI5.vdRender render, short cancel)
            {
                this.render = render;
                this.cancel = cancel;
            }
        }

        /// <summary>
        /// Same layout as the background class (a render plus a short cancel), kept as a separate
        /// type.
        /// </summary>
        public class _DVdrawEvents_DrawOverAllEvent
        {
            public VDrawI5.vdRender render;
            public short cancel;
            public _DVdrawEvents_DrawOverAllEvent(VDrawI5.vdRender render, short cancel)
            {
                this.render = render;
                this.cancel = cancel;
            }
        }

        public class _DVdrawEvents_EraseEntityEvent
        {
            /// <summary>
            /// Stores the vdPrimary reference as given, with no null check.
            /// </summary>
            public VDrawI5.vdPrimary entity;
            public short cancel;
            public _DVdrawEvents_EraseEntityEvent(VDrawI5.vdPrimary entity, short cancel)
            {
                this.entity = entity;
                this.cancel = cancel;
            }
        }

        public class _DVdrawEvents_GetSaveFileFilterFormatEvent
        {
            /// <summary>
            /// Public, writable string that the constructor stores by reference; a null argument
            /// stays null.
            /// </summary>
            public string fileFilterFormats;
            public _DVdrawEvents_GetSaveFileFilterFormatEvent(string fileFilterFormats)
            {
                this.fileFilterFormats = fileFilterFormats;
            }
        }
        public class _DVdrawEvents_JobErrorEvent
        {
            /// <summary>
            /// jobName is stored unchanged and is the only field in this class.
            /// </summary>
            public string jobName;
            public _DVdrawEvents_JobErrorEvent(string jobName)
            {
                this.jobName = jobName;
            }
        }

        public class _DVdrawEvents_LeftMouseButtonDownEvent
        {
            /// <summary>
            /// Both coordinates are doubles stored without rounding or range checks, so fractional
            /// and negative values keep their exact value.
            /// </summary>
            public double xpos;
            public double ypos;
            public _DVdrawEvents_LeftMouseButtonDownEvent(double xpos, double ypos)
            {
                this.xpos = xpos;
                this.ypos = ypos;
            }
        }

        public class _DVdrawEvents_VDDragEnterExEvent
        {
            public VDrawI5.vdDataObject dataObject;
            public double xpos;
            public double ypos;
            public double zPos;
            public VdDropEffect dropEffect;
            public short cancel;
            /// <summary>
            /// The parameter order is dataObject, xpos, ypos, zPos, dropEffect, cancel. Because the
            /// three doubles sit next to each other, a call that swaps x and y still compiles and
            /// silently stores them in the wrong fields.
            /// </summary>
            public _DVdrawEvents_VDDragEnterExEvent(VDrawI5.vdDataObject dataObject, double xpos, double ypos, double zPos, VdDropEffect dropEffect, short cancel)
            {
                this.dataObject = dataObject;
                this.xpos = xpos;
                this.ypos = ypos;
                this.zPos = zPos;
                // dropEffect is stored as the VdDropEffect value passed in, with no check that it
                // is a defined member of that enum.
                this.dropEffect = dropEffect;
                this.cancel = cancel;
            }
        }

        /// <summary>
        /// Field layout and constructor order are identical to the drag-enter class, so the same
        /// caution about adjacent doubles applies.
        /// </summary>
        public class _DVdrawEvents_VDDragOverExEvent
        {
            public VDrawI5.vdDataObject dataObject;
            public double xpos;
            public double ypos;
            public double zPos;
            public VdDropEffect dropEffect;
            public short cancel;
            public _DVdrawEvents_VDDragOverExEvent(VDrawI5.vdDataObject dataObject, double xpos, double ypos, double zPos, VdDropEffect dropEffect, short cancel)
            {
                this.dataObject = dataObject;
                this.xpos = xpos;
                this.ypos = ypos;
                this.zPos = zPos;
                this.dropEffect = dropEffect;
                this.cancel = cancel;
            }
        }

        public class _DVdrawEvents_KeyDownEvent
        {
            /// <summary>
            /// keyCode and shift are both shorts and are adjacent in the constructor, so passing
            /// them in the wrong order compiles without error.
            /// </summary>
            public short keyCode;
            public short shift;
            public _DVdrawEvents_KeyDownEvent(short keyCode,short shift)
            {
                this.keyCode = keyCode;
                this.shift = shift;
            }
        }

        public class _DVdrawEvents_KeyPressEvent
        {
            /// <summary>
            /// keyAscii is held as a short, not a char, and is stored without conversion.
            /// </summary>
            public short keyAscii;
            public _DVdrawEvents_KeyPressEvent(short keyAscii)
            {
                this.keyAscii = keyAscii;
            }
        }

        public class _DVdrawEvents_KeyUpEvent
        {
            public short keyCode;
            public short shift;
            public _DVdrawEvents_KeyUpEvent(short keyCode, short shift)
            {
                this.keyCode = keyCode;
                this.shift = shift;
            }
        }

        public class _DVdrawEvents_MouseDownEvent
        {
            public short button;
            public short shift;
            public double x;
            public double y;
            /// <summary>
            /// Arguments run button, shift, x, y. The two shorts and the two doubles are each
            /// adjacent pairs, so swapping either pair compiles silently. The MouseMove, MouseUp
            /// and all three Ex classes repeat this exact layout.
            /// </summary>
            public _DVdrawEvents_MouseDownEvent(short button,short shift, double x,double y)
            {
                this.button = button;
                this.shift = shift;
                this.x = x;
                this.y = y;
            }
        }

        public class _DVdrawEvents_MouseMoveEvent
        {
            public short button;
            public short shift;
            public double x;
            public double y;
            public _DVdrawEvents_MouseMoveEvent(short button, short shift, double x, double y)
            {
                this.button = button;
                this.shift = shift;
                this.x = x;
                this.y = y;
            }
        }

        public class _DVdrawEvents_MouseUpEvent
        {
            public short button;
            public short shift;
            public double x;
            public double y;
            public _DVdrawEvents_MouseUpEvent(short button, short shift, double x, double y)
            {
                this.button = button;
                this.shift = shift;
                this.x = x;
                this.y = y;
            }
        }

        /// <summary>
        /// Same four fields and constructor order as the plain MouseDown class, but a distinct
        /// type, so instances of one cannot be assigned to the other.
        /// </summary>
        public class _DVdrawEvents_MouseDownExEvent
        {
            public short button;
            public short shift;
            public double x;
            public double y;
            public _DVdrawEvents_MouseDownExEvent(short button, short shift, double x, double y)
            {
                this.button = button;
                this.shift = shift;
                this.x = x;
                this.y = y;
            }
        }

        public class _DVdrawEvents_MouseMoveExEvent
        {
            public short button;
            public short shift;
            public double x;
            public double y;
            public _DVdrawEvents_MouseMoveExEvent(short button, short shift, double x, double y)
            {
                this.button = button;
                this.shift = shift;
                this.x = x;
                this.y = y;
            }
        }

        public class _DVdrawEvents_MouseUpExEvent
        {
            public short button;
            public short shift;
            public double x;
            public double y;
            public _DVdrawEvents_MouseUpExEvent(short button, short shift, double x, double y)
            {
                this.button = button;
                this.shift = shift;
                this.x = x;
                this.y = y;
            }
        }

        /// <summary>
        /// Pairs a jobName string with a short cancel; both are stored exactly as passed.
        /// </summary>
        public class _DVdrawEvents_JobLoopEvent
        {
            public string jobName;
            public short cancel;
            public _DVdrawEvents_JobLoopEvent(string jobName, short cancel)
            {
                this.jobName = jobName;
                this.cancel = cancel;
            }
        }
    
}
