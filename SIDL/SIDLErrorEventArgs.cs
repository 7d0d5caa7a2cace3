/*
 * Carries an error message and its exception to error handlers, and joins them into one
 * newline-separated text with message and stack trace, including one level of inner exception.
 */
namespace SIDL
{
    using System;
    using System.Windows.Forms;

    public class SIDLErrorEventArgs : EventArgs
    {
        private Exception mException;
        private string mErrorMessage;

        public SIDLErrorEventArgs(string errorMessage, Exception ex)
        {
            // A null exception is replaced by an empty one, so CompleteMessage can read its
            // members without null checks.
            mException = ex ?? new Exception();
			mErrorMessage = errorMessage;
        }

    	public string CompleteMessage
        {
            get
            {
                string msg = mErrorMessage;
                msg += "\n" + mException.Message;
                msg += "\n" + mException.StackTrace;

                if (mException.InnerException != null)
                {
                    msg += "\n" + mException.InnerException.Message;
                    msg += "\n" + mException.InnerException.StackTrace;
                }

                return msg;
            }
        }
    }
}
