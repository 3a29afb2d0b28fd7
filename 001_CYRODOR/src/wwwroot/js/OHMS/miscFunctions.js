// mask(label) lays a translucent overlay with the label over each matched element;
// unmask() takes it away again.
(function ($) {
    $.fn.mask = function (label) {
        return this.each(function () {
            var $el = $(this);
            $el.children('.ohms-mask').remove();
            if ($el.css('position') === 'static') {
                $el.css('position', 'relative');
            }
            $('<div class="ohms-mask"></div>')
                .css({
                    position: 'absolute', top: 0, left: 0, right: 0, bottom: 0, zIndex: 1050,
                    display: 'flex', alignItems: 'center', justifyContent: 'center',
                    background: 'rgba(255, 255, 255, 0.7)'
                })
                .append($('<span class="badge bg-secondary fs-6"></span>').text(label || ''))
                .appendTo($el);
        });
    };

    $.fn.unmask = function () {
        return this.each(function () {
            $(this).children('.ohms-mask').remove();
        });
    };
})(jQuery);
