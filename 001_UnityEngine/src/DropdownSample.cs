/*
 * On a button click, shows both dropdowns' selected indices in the text label, or an error when
 * the placeholder dropdown has no selection.
 */
using UnityEngine;
using TMPro;


public class DropdownSample : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI text = null; // A TMP  used to display the dropdown values.

    [SerializeField]
    private TMP_Dropdown dropdownWithoutPlaceholder = null; // Regular Dropdown component without a placeholder.

    [SerializeField]
    private TMP_Dropdown dropdownWithPlaceholder = null; // Regular Dropdown component with a placeholder.



    public void OnButtonClick()
    {
        // A value of -1 on the placeholder dropdown counts as no selection, and only that dropdown
        // is checked.
        text.text = dropdownWithPlaceholder.value > -1 ? "Selected values:\n" + dropdownWithoutPlaceholder.value.ToString() + " - " + dropdownWithPlaceholder.value.ToString() : "Error: Please make a selection";
    }

}
