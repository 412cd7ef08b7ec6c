// Page functions of the album list (albums.js). The generator writes the cover size in place of
// initSize in the ChangeSize call of OnLoad. album.js holds the functions shared with the other pages.

function OnLoad(initSize, groupBy, groupSortBy, albumSortBy, filtered, cloudExpand, animate, groupReverse, albumReverse) {
    ChangeSize(initSize);
    $('#sort' + albumSortBy).addClass(albumReverse == 1 ? 'selected reversed' : 'selected');
    if (cloudExpand == 1)
        $('.groupHeader').each(function () { toggleGroup(this, 0); });
    if (getCookie('otherArtists') == '1')
        ToggleOther();
    if (animate == 1)
        $('#content').hide().fadeIn(300);
}

// cover size in pixels
var coverSize = 0;

function ChangeSize(size) {
    coverSize = size;
    $('img.albumCover').css({ width: size + 'px', height: size + 'px' });
    $('span.album').css({ width: (size + 20) + 'px' });
}

function PickSort(sortField) {
    window.external.PickSort(sortField);
}

// page n of the albums (0 = all on one page)
function ShowSet(n) {
    window.external.ShowSet(n);
}

// a group's header opens or closes its albums, fetched the first time
function toggleGroup(header, animate) {
    var n = header.id.replace('groupHeader_', '');
    var content = document.getElementById('groupContent_' + n);
    if (content.innerHTML == '') {
        content.innerHTML = window.external.ExpandGroup(n);
        content.style.display = '';
        ChangeSize(coverSize);
    }
    else
        content.style.display = content.style.display == 'none' ? '' : 'none';
    $(header).toggleClass('open', content.style.display != 'none');
}

// artists with no full albums, shown or hidden (kept in a cookie)
function ToggleOther() {
    var inner = document.getElementById('otherArtistsInner');
    var link = document.getElementById('otherArtistsInnerLink');
    if (!inner)
        return false;
    var show = inner.style.display == 'none';
    inner.style.display = show ? '' : 'none';
    link.style.display = show ? 'none' : '';
    setCookie('otherArtists', show ? '1' : '0', 365);
    return false;
}

// the queue button of the album under the mouse
function queueOver1(el) {
    $(el).find('.btq').css('visibility', 'visible');
}

function queueOut1(el) {
    $(el).find('.btq').css('visibility', 'hidden');
}
