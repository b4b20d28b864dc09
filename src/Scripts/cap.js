// Client functions shared by the screens' HTML.

// Ticks or clears the checkbox in column col of every data row as the header checkbox is.
function OnClickHeaderCheckBox(tableId, col, headerBox) {
    var rows = document.getElementById(tableId).rows;
    for (var i = 1; i < rows.length; i++) {
        var cb = rows[i].cells[col] && rows[i].cells[col].getElementsByTagName('input')[0];
        if (cb && cb.type == 'checkbox' && !cb.disabled) cb.checked = headerBox.checked;
    }
}

// Ticks the header checkbox of column col when every row's checkbox is ticked.
function OnClickRowCheckBox(tableId, col) {
    var rows = document.getElementById(tableId).rows, all = true;
    for (var i = 1; i < rows.length; i++) {
        var cb = rows[i].cells[col] && rows[i].cells[col].getElementsByTagName('input')[0];
        if (cb && cb.type == 'checkbox' && !cb.checked) all = false;
    }
    var head = rows[0].cells[col].getElementsByTagName('input')[0];
    if (head) head.checked = all;
}

// Digits only in a text box.
function validate(evt) {
    var key = evt.which || evt.keyCode;
    if (key > 31 && (key < 48 || key > 57)) evt.preventDefault();
}

// The screens once sat in a frame that grew with them; here the page grows by itself.
function ResizeIFrame() {
}
