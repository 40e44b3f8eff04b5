<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<!DOCTYPE html>
<html>
<head>
    <title>PS Explorer</title>
</head>
<body>
    <h1>PS Explorer</h1>
    <input type="text" id="keyword" />
    <button type="button" onclick="search()">Search</button>
    <p id="msg"></p>
    <div id="commands"></div>
    <div id="details"></div>
    <script type="text/javascript">
        // Posts one form field to a HomeController action and hands on the JSON it answers
        function post(action, field, value, done) {
            var xhr = new XMLHttpRequest();
            xhr.open("POST", "<%= Url.Content("~/Home/") %>" + action);
            xhr.setRequestHeader("Content-Type", "application/x-www-form-urlencoded");
            xhr.onload = function () { done(JSON.parse(xhr.responseText) || []); };
            xhr.send(field + "=" + encodeURIComponent(value));
        }

        // Synopsis, Syntax and Code come HTML-encoded: those are inserted as HTML, the rest as text
        function add(parent, tag, text, encoded) {
            var element = document.createElement(tag);
            if (encoded) {
                element.innerHTML = text;
            } else {
                element.textContent = text;
            }
            parent.appendChild(element);
            return element;
        }

        function search() {
            var keyword = document.getElementById("keyword").value;
            var commands = document.getElementById("commands");
            commands.innerHTML = "";
            document.getElementById("details").innerHTML = "";
            document.getElementById("msg").textContent = "";
            if (keyword.trim().length == 0) {
                return;
            }
            post("ReturnCommands", "keyword", keyword, function (cmdlets) {
                if (cmdlets.length == 0) {
                    document.getElementById("msg").textContent = "No commands with entered keyword";
                }
                cmdlets.forEach(function (cmdlet) {
                    var item = add(commands, "p", "");
                    var link = add(item, "a", cmdlet.Name);
                    link.href = "#";
                    link.onclick = function () { show(cmdlet.Name); return false; };
                    add(item, "span", " " + cmdlet.Synopsis, true);
                });
            });
        }

        function show(name) {
            post("ReturnExamples", "strCommand", name, function (cmdlets) {
                var details = document.getElementById("details");
                details.innerHTML = "";
                cmdlets.forEach(function (cmdlet) {
                    add(details, "h2", cmdlet.Name);
                    add(details, "p", cmdlet.Synopsis, true);
                    add(details, "pre", cmdlet.Syntax, true);
                    add(details, "p", cmdlet.Description);
                    (cmdlet.Examples || []).forEach(function (example) {
                        add(details, "h3", example.Title);
                        add(details, "pre", example.Code, true);
                        add(details, "p", example.Remarks);
                    });
                });
            });
        }
    </script>
</body>
</html>
