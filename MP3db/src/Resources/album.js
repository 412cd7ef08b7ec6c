// Page functions shared by the album list, album, artist and track pages (album.js).
// Calls to window.external go to the main window's scripting object.

function OnLoad(albumId, animate) {
    if (animate == 1)
        $('.page').hide().fadeIn(300);
}

// album covers: the cover under the mouse is raised
function hoverAlbum(img) {
    $(img).addClass('hover');
}

function unhoverAlbum(img) {
    $(img || 'img.hover').removeClass('hover');
}

function hoverMove() {
    // the raised cover stays in place: nothing follows the mouse
}

// buttons and links
function imgOver(img) {
    $(img).removeClass('imgNoFocus').addClass('imgFocus');
}

function imgOut(img) {
    $(img).removeClass('imgFocus').addClass('imgNoFocus');
}

function hiliteDiv(el) {
    $(el).addClass('hilite');
}

function dehiliteDiv(el) {
    $(el).removeClass('hilite');
}

function showArrow(el) {
    $(el).addClass('arrow');
}

function hideArrow(el) {
    $(el).removeClass('arrow');
}

// an artist's name: the element's id is the artist
function clickArtist(el) {
    window.external.GoArtist(el.id);
}

function cancelEvent() {
    var e = window.event;
    if (e) {
        e.returnValue = false;
        if (e.preventDefault)
            e.preventDefault();
    }
    return false;
}

// web links open outside the program
function ClickLink(a) {
    window.external.ClickLinkExternal(a.href);
    return cancelEvent();
}

function ClickLinkExternal(a) {
    return ClickLink(a);
}

// tags and ratings: shown on the page and handed to the program
function hiliteTag(img) {
    $(img).addClass('tagHilite');
}

function dehiliteTag(img) {
    $(img).removeClass('tagHilite');
}

// the program takes each change: the tag number from the image's id, 1 when it is now on
function toggleTag(img, n) {
    $(img).toggleClass('tagOn').toggleClass('tagOff');
    window.external.clickTag(parseInt(img.id.replace('tag', ''), 10), $(img).hasClass('tagOn') ? 1 : 0);
}

function toggleTagTrack(img, n) {
    $(img).toggleClass('tagOn').toggleClass('tagOff');
    setTrackOf(img);
    window.external.clickTrackTag(parseInt(img.id.replace('trackTag', ''), 10), $(img).hasClass('tagOn') ? 1 : 0);
}

// star images are 80 pixels wide: 8 pixels per half star
function setRating(img) {
    var e = window.event;
    var x = e && e.offsetX != null ? e.offsetX : 0;
    var rating = Math.min(10, Math.max(0, Math.ceil(x / 8)));
    img.src = 'star' + rating + '.png';
    setTrackOf(img);
    window.external.clickRating(rating);
}

// the track a star or tag image is on becomes the track under the mouse: its row 'track<id>'
// (the name's mouseout has unset it) or, on the track page, the stars 'npstars<id>'
function setTrackOf(img) {
    var m = /(\d+)$/.exec($(img).closest('.track, .widetrack, [id^=npstars]').attr('id') || '');
    if (m)
        window.external.setTrack(parseInt(m[1], 10));
}

// the tracks of one album on the artist page
function ToggleTracks(n) {
    var tracks = document.getElementById('tracks_' + n);
    var toggle = document.getElementById('toggle_' + n);
    var show = tracks.style.display == 'none';
    tracks.style.display = show ? '' : 'none';
    toggle.src = show ? toggle.src.replace('plus.gif', 'minus.gif') : toggle.src.replace('minus.gif', 'plus.gif');
}

// reviews review1..reviewN: one shown at a time
var currentReview = 1;

function showReview(n, of) {
    $('#review' + currentReview).hide();
    currentReview = n;
    $('#review' + currentReview).show();
    $('#reviewNo').text('#' + n + ' of ' + of);
}

function prevReview(of) {
    showReview(currentReview > 1 ? currentReview - 1 : of, of);
}

function nextReview(of) {
    showReview(currentReview < of ? currentReview + 1 : 1, of);
}

// Wikipedia pages: link wl<n>, its [More] link wlc<n>
function wikiClick(a) {
    window.external.ClickLinkExternal('http://en.wikipedia.org/wiki/' + encodeURIComponent($(a).text().replace(/ /g, '_')));
    return cancelEvent();
}

function wikiNav(a) {
    return wikiClick(document.getElementById(a.id.replace('wlc', 'wl')));
}
