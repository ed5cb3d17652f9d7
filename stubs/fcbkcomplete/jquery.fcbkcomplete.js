// Stand-in for the fcbkcomplete jQuery plugin (no registry serves it): a picker over a multiple <select>, reading only json_url and maxitems.
(function ($) {
    $.fn.fcbkcomplete = function (options) {
        return this.each(function () {
            var select = $(this).hide();
            var picked = $('<ul class="fcbk-picked"></ul>').insertAfter(select);
            var input = $('<input type="text" autocomplete="off" />').insertAfter(picked);
            var choices = $('<ul class="fcbk-choices"></ul>').insertAfter(input);

            // Lists the choices ({value, text}) not picked yet, each a link that picks it.
            function show(items) {
                choices.empty();
                $.each(items, function (i, item) {
                    if (!select.find('option:selected').filter(function () { return this.value == item.value; }).length) {
                        $('<a href="#"></a>').text(item.text).click(function (e) { e.preventDefault(); pick(item); })
                            .appendTo($('<li></li>').appendTo(choices));
                    }
                });
            }

            // Selects the choice's option, adding it when the answer came from the service.
            function pick(item) {
                if (select.find('option:selected').length >= options.maxitems) {
                    return;
                }
                var option = select.find('option').filter(function () { return this.value == item.value; });
                if (!option.length) {
                    option = $('<option></option>').val(item.value).text(item.text).appendTo(select);
                }
                option.prop('selected', true);
                showPicked(option);
                input.val('');
                choices.empty();
            }

            function showPicked(option) {
                var li = $('<li></li>').text(option.text() + ' ').appendTo(picked);
                $('<a href="#">x</a>').appendTo(li).click(function (e) {
                    e.preventDefault();
                    option.prop('selected', false);
                    if (options.json_url) {
                        option.remove();
                    }
                    li.remove();
                });
            }

            select.find('option:selected').each(function () { showPicked($(this)); });

            input.on('input focus', function () {
                var text = input.val();
                if (!options.json_url) {
                    show(select.find('option').filter(function () { return $(this).text().toLowerCase().indexOf(text.toLowerCase()) >= 0; })
                        .map(function () { return { value: this.value, text: $(this).text() }; }).get());
                } else if (!text) {
                    choices.empty();
                } else {
                    // A script service answers a GET in JSON, as {"d": [...]}, only when asked with a JSON content type.
                    $.ajax({ url: options.json_url, data: { query: text }, contentType: 'application/json', dataType: 'json' }).done(function (answer) {
                        if (input.val() === text) {
                            show($.map(answer.d, function (user) { return { value: user.ID, text: user.DisplayName }; }));
                        }
                    });
                }
            });
        });
    };
})(jQuery);
