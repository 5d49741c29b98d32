/*
 * Contract for one attribute input: returning its AttributeInstance, validating, moving focus to
 * the input and clearing an error.
 */
using System.Windows.Forms;
using TorvoZo.Oss.Common.Attributes;

namespace TorvoZo.OposCashDesk.AttributeSelectionGui
{
    public interface IAttributeUIManager
    {
        AttributeInstance GetAssignedAttribute();

        bool IsValid();

        void SetFocusToInput();

        void SetFocusToInput(bool isValidationError);

        void ClearError();
    }
}
