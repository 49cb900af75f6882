/*
 * Two write modes, Add and Overwrite, with the default values 0 and 1.
 */
using Dropbox.Api.Files;

namespace DrPrescription.DropBox
{
    enum WriteModes
    {
        Add,
        Overwrite
    }

}
