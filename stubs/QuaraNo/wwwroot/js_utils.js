// Stand-in for the CMS's client script js_utils: cookies, loading on demand and ajax requests.
var app = window.app || {};

app.loadOnDemand = {
    allowLoad: false,
    readCookie: function (name) {
        var match = document.cookie.match(new RegExp("(?:^|; )" + name + "=([^;]*)"));
        return match ? match[1] : null;
    },
    // Once loading is allowed, runs the scripts that wait for it (type text/on-demand).
    onLoad: function () {
        if (app.loadOnDemand.allowLoad) {
            $("script[type='text/on-demand']").each(function () {
                $("<script>").text(this.text).appendTo("body");
                $(this).remove();
            });
        }
    }
};

app.ajax = function (options) {
    $.ajax({ url: options.url, data: options.data, success: options.onSucces, error: options.onError });
};

$(window).on("load", function () {
    app.loadOnDemand.onLoad();
});
