/*
 * Generates a release-notes HTML page from a parsed text file. Main parses the file named by the
 * first argument and builds a breadcrumb from the first-child chain under the "root" node. It then
 * hands the "component" node to WriteReleaseNotes, which writes releasenotes.htm into the folder
 * named by the second argument. BuildIndexString stores the leaf title in a static field that
 * WriteReleaseNotes reads for the page title and heading, so the breadcrumb must be built before
 * the page is written.
 */
using System;
using System.IO;

using Megalith.Model;
using Megalith.Parsing;
using Megalith.Meta;
using Megalith.Diagnostics;

namespace Megalith.Tools.ReleaseNotesGenerator
{
    class Program
    {
        /// <summary>
        /// Set by BuildIndexString at the leaf of the breadcrumb chain and read while writing the
        /// page. It stays null until BuildIndexString reaches a node without children.
        /// </summary>
        static string FLastTitle;
        
        /// <summary>
        /// args[0] is the input file and args[1] is the output folder. Parsing reports to
        /// Terminator, so parse diagnostics are discarded, and a null parse result ends the run
        /// without output.
        /// </summary>
        static void Main(string[] args)
        {
            var n = MetaTextParser.ParseFile(args[0], Terminator.Instance);
            if (n != null) {
                var r = n.QueryNode("root");
                // The breadcrumb starts with a fixed home link and continues from the first child
                // of the "root" node. Building it here also sets FLastTitle for the page.
                var indexstring = @"<img src=""/i/menu_home.png"" alt=""home""/> <a href=""/"">Главная</a> " + BuildIndexString("/", r.Nodes[0]);
                var component = n.QueryNode("component");
                // The component's KeyValue becomes the name used in download file names, and its
                // children become the release sections.
                if (component != null) {
                    WriteReleaseNotes(args[1], indexstring, component.KeyValue, component);
                }
            }
        }

        static void WriteReleaseNotes(string targetfolder, string indexstring, string name, MetaTextLine descriptor) {
            // File.Create replaces any existing page. StreamWriter over a stream writes UTF-8,
            // which matches the charset meta tag written below.
            using (var stream = new StreamWriter(File.Create(targetfolder + "/releasenotes.htm"))) {
                stream.WriteLine(@"<!DOCTYPE html>");
                stream.WriteLine(@"<html class=""com_content view-article itemid-721 home j36 mm-hover  no-touch"">");
                stream.WriteLine(@"<head>");
                // The format arguments fill {0}. Lines written without arguments are not
                // formatted, so braces in them are written literally.
                stream.WriteLine(@"  <title>{0}</title>", "devsite.example | " + FLastTitle);
                stream.WriteLine(@"  <meta http-equiv=""content-type"" content=""text/html; charset=UTF-8"">");
                stream.WriteLine(@"  <meta name=""author"" content=""Петров П.П."">");
                stream.WriteLine(@"  <meta name=""description"" content=""Личная страница Петров П.П."">");
                stream.WriteLine(@"  <meta name=""generator"" content=""{0}"">", FLastTitle);
                // The PHP include lines are emitted as text for the web server to run when the
                // page is served.
                stream.WriteLine(@"  <?php include($_SERVER[""DOCUMENT_ROOT""].""/include/head.tpl""); ?>");
                stream.WriteLine(@"</head>");

                stream.WriteLine(@"<body class="""">");
                stream.WriteLine(@"<div id=""t3-off-canvas"" class=""t3-off-canvas  off-canvas-effect-4 off-canvas-left"" style=""height: 905px; top: 0px;"">");
                stream.WriteLine(@"  <?php include($_SERVER[""DOCUMENT_ROOT""].""/include/offcanvas.tpl""); ?>");
                stream.WriteLine(@"</div><div class=""t3-wrapper features-intro features-intro-2""> <!-- Need this wrapper for off-canvas menu. Remove if you don't use of-canvas -->");

                stream.WriteLine(@"<!-- MAIN NAVIGATION -->");
                stream.WriteLine(@"<header id=""t3-mainnav"" class=""wrap navbar navbar-default navbar-fixed-top t3-mainnav"" style="""">");
                stream.WriteLine(@"<!-- OFF-CANVAS -->");
                stream.WriteLine(@"<button class=""btn btn-default off-canvas-toggle "" type=""button"" data-pos=""left"" data-nav=""#t3-off-canvas"" data-effect=""off-canvas-effect-4"">");
                stream.WriteLine(@"<i class=""fa fa-bars""></i>");
                stream.WriteLine(@"</button>");
                stream.WriteLine(@"<!-- OFF-CANVAS SIDEBAR -->");
                stream.WriteLine(@"<!-- //OFF-CANVAS SIDEBAR -->");
                stream.WriteLine(@"<!-- //OFF-CANVAS -->");
                stream.WriteLine(@"<div class=""container"">");

                stream.WriteLine(@"<!-- NAVBAR HEADER -->");
                stream.WriteLine(@"<div class=""navbar-header"">");

                stream.WriteLine(@"<!-- LOGO -->");
                stream.WriteLine(@"<div class=""logo logo-image"">");
                stream.WriteLine(@"  <div class=""logo-image""><a href=""/"" title=""devsite""><img class=""logo-img"" src=""/i/logo.png"" alt=""Главная""/></a></div>");
                stream.WriteLine(@"</div>");
                stream.WriteLine(@"<!-- //LOGO -->");

                stream.WriteLine(@"<button type=""button"" class=""navbar-toggle"" data-toggle=""collapse"" data-target="".t3-navbar-collapse"">");
                stream.WriteLine(@"<i class=""fa fa-bars""></i>");
                stream.WriteLine(@"</button>");

                stream.WriteLine(@"<!-- HEAD SEARCH -->");
                stream.WriteLine(@"<div class=""head-search"">");
                stream.WriteLine(@"<form class=""form-search"" action=""/index.php"" method=""post"" ffpdm=""m9ln190ilvbwk00st0yc6n"">");
                stream.WriteLine(@"<div class=""search"">");
                stream.WriteLine(@"  <label for=""mod-search-searchword"">Search ...</label><i class=""fa fa-search""></i><input name=""searchword"" id=""mod-search-searchword"" maxlength=""200"" class=""form-control "" size=""20"" ffpdm=""cnzousxwnp7ugu15jxjq9"" type=""text"">	<input name=""task"" value=""search"" type=""hidden"">");
                stream.WriteLine(@"  <input name=""option"" value=""com_search"" type=""hidden"">");
                stream.WriteLine(@"  <input name=""Itemid"" value=""721"" type=""hidden"">");
                stream.WriteLine(@"</div>");
                stream.WriteLine(@"</form>");
                stream.WriteLine(@"</div>");
                stream.WriteLine(@"<!-- //HEAD SEARCH -->");

                stream.WriteLine(@"</div>");
                stream.WriteLine(@"<!-- //NAVBAR HEADER -->");

                stream.WriteLine(@"<!-- NAVBAR MAIN -->");
                stream.WriteLine(@"<?php include($_SERVER[""DOCUMENT_ROOT""].'/include/mainmenu.tpl'); ?>");
                stream.WriteLine(@"<!-- //NAVBAR MAIN -->");

                stream.WriteLine(@"</div>");
                stream.WriteLine(@"</header>");
                stream.WriteLine(@"<!-- //MAIN NAVIGATION -->");

                stream.WriteLine(@"<div class=""page-masthead"">");
                stream.WriteLine(@"<img src=""/i/logolarge.png"" alt=""Site Logo"" style=""Width:100%""/>");
                stream.WriteLine(@"</div>");
                stream.WriteLine(@"<div style=""padding: 6px 0;font-size: 14px; line-height: 1.5;"">");
                stream.WriteLine(@"<div class=""custom""><div class=""text-center"">");
                stream.WriteLine(@"  <div class=""index"">");
                // The breadcrumb is written here, with name passed as its format argument.
                stream.WriteLine(indexstring,name);
                stream.WriteLine(@"  </div>");
                stream.WriteLine(@"</div></div>");
                stream.WriteLine(@"</div>");

                // Opens the first container. Each versioned release closes the current container
                // and opens a new one, and the two closing divs after the loop close the last one,
                // which keeps the markup balanced.
                stream.WriteLine(@"<div class=""row-feature  clearfix"" style=""padding: 10px 0;"">");
                stream.WriteLine(@"<div class=""container"">");
                stream.WriteLine(@"<h2>{0}</h2>",FLastTitle);
                stream.WriteLine(@"Информация о выпусках.");
                // A child with an empty KeyValue adds only a subheading inside the current
                // container. A child with a KeyValue starts a new release section.
                foreach (var g in descriptor.Nodes) {
                    if (String.IsNullOrEmpty(g.KeyValue)) {
                        stream.WriteLine(@"<h4>{0}</h4>",g.Key);
                    } else {
                        var fupdate = false;
                        stream.WriteLine(@"</div>");
                        stream.WriteLine(@"</div>");
                        stream.WriteLine(@"<div class=""row-feature  clearfix"" style=""padding: 10px 0;"">");
                        stream.WriteLine(@"<div class=""container"">");
                        // The check is case-sensitive and needs the trailing space. "update 1.2.3
                        // " becomes "1.2.3". The stripped value is written back into the node, so
                        // the heading, link and download text all use the bare version.
                        if (g.KeyValue.StartsWith("update ")) {
                            g.KeyValue = g.KeyValue.Substring(7).Trim();
                            stream.WriteLine(@"<h2>Обновление {0}</h2>",g.KeyValue);
                            fupdate = true;
                        } else {
                            stream.WriteLine(@"<h2>Сборка {0}</h2>",g.KeyValue);
                        }
                            
                        // The name is lower-cased and joined to the version with a hyphen: name
                        // "Foo" with version "2.0" links to /downloads/foo-2.0.zip.
                        stream.WriteLine(@"<a href=""/downloads/{0}-{1}.zip"">",name.ToLower(),g.KeyValue);
                        stream.WriteLine(@"<div class=""link-btn blue pleft"" style=""float:none;"">");
                        stream.WriteLine(@"  <div class=""media"">");
                        stream.WriteLine(@"    <div class=""pull-left wbt-left"">");
                        stream.WriteLine(@"      <div class=""wbt-icon""><img class=""wpdm_icon"" alt=""Icon"" src=""/i/zip.png""></div>");
                        stream.WriteLine(@"    </div>        ");
                        if (fupdate)
                            stream.WriteLine(@"    <div class=""media-body text-left wbt-content""><strong class=""ptitle"">Скачать обновление {0}</strong>",g.KeyValue);
                        else
                            stream.WriteLine(@"    <div class=""media-body text-left wbt-content""><strong class=""ptitle"">Скачать сборку {0}</strong>",g.KeyValue);
                        // The same file name is passed to the page's get_download_info call, so
                        // the link and the info text refer to one archive.
                        stream.WriteLine(@"      <div style=""font-size: 8pt;padding-top: 1px"">Скачать <i style=""margin: 4px 0 0 5px;opacity:0.5"" class=""fa fa-th-large""></i> <?php print get_download_info(""{0}-{1}.zip""); ?> </div>",name.ToLower(),g.KeyValue);
                        stream.WriteLine(@"    </div> ");
                        stream.WriteLine(@"  </div>");
                        stream.WriteLine(@"</div>");
                        stream.WriteLine(@"</a>");
                        stream.WriteLine();
                        stream.WriteLine(@"<h3>{0}</h3>","Список изменений");
                        // The group's Key heads the change list of this release.
                        stream.WriteLine(@"<h4>{0}</h4>",g.Key);
                    }
                    // Each grandchild is one change entry. Its KeyValue picks the icon, and its
                    // Key is the text.
                    stream.WriteLine(@"<ul style=""list-style-type:none;"">");
                    foreach (var j in g.Nodes) {
                        stream.WriteLine(@"<li>");
                        // Only exact "BugFix" and "Refactor" have their own icons. Any other
                        // value, including empty or null, gets the improvement icon.
                        switch (j.KeyValue) {
                            case "BugFix" : stream.WriteLine(@"<img src=""/i/bug.png"" alt=""bug""/>"); break;
                            case "Refactor" : stream.WriteLine(@"<img src=""/i/performance.png"" width=""16px"" alt=""performance""/>"); break;
                            default : stream.WriteLine(@"<img src=""/i/improvement.png"" alt=""upgrade""/>"); break;
                        }
                        // Written without a line end, so the trailing period can follow on the
                        // same line.
                        stream.Write(@" {0}", j.Key);
                        // Adds a period unless the text already ends in '.', ',' or ';': "Fixed
                        // crash" becomes "Fixed crash.", while "Fixed crash;" stays as it is.
                        if ((!j.Key.EndsWith(".")) && (!j.Key.EndsWith(",")) && (!j.Key.EndsWith(";")))
                            stream.WriteLine(@".");
                        else
                            stream.WriteLine();
                        stream.WriteLine(@"</li>");
                    }
                    stream.WriteLine(@"</ul>");
                }
                
                // Closes the container opened by the last release section, or the first container
                // if no release had a KeyValue.
                stream.WriteLine(@"</div>");
                stream.WriteLine(@"</div>");
                stream.WriteLine(@"<div class=""row-feature  row-feature-primary "" id=""Mod205""><div class=""container""><div class=""row row-feature-ct"">");

                stream.WriteLine(@"<div class=""custom row-feature-primary"">");
                stream.WriteLine(@"<div class=""container jumbotron masthead"" style=""margin:0;"">");
                stream.WriteLine(@"<span class=""section-arrow-alt""></span>");
                stream.WriteLine(@"<?php include($_SERVER[""DOCUMENT_ROOT""].'/include/footermenu.tpl'); ?>");
                stream.WriteLine(@"</div></div>");
                stream.WriteLine(@"</div></div></div>");
                stream.WriteLine(@"</div>");
                stream.WriteLine(@"<!-- //SLIDESHOW -->");

                stream.WriteLine(@"<!-- BACK TOP TOP BUTTON -->");
                stream.WriteLine(@"<div id=""back-to-top"" data-spy=""affix"" data-offset-top=""300"" class=""back-to-top hidden-xs hidden-sm affix-top"" style="""">");
                stream.WriteLine(@"<button class=""btn btn-primary"" title=""Back to Top""><i class=""fa fa-caret-up""></i></button>");
                stream.WriteLine(@"</div>");
                // The jQuery back-to-top script is emitted verbatim. Its braces survive only
                // because these lines go through the unformatted WriteLine.
                stream.WriteLine(@"<script type=""text/javascript"">");
                stream.WriteLine(@"(function($) {");
                stream.WriteLine(@"	$('#back-to-top').on('click', function(){");
                stream.WriteLine(@"		$(""html, body"").animate({scrollTop: 0}, 500);");
                stream.WriteLine(@"		return false;");
                stream.WriteLine(@"      });");
                stream.WriteLine(@"    $(window).load(function(){");
                stream.WriteLine(@"        // hide button to top if the document height not greater than window height*2;using window load for more accurate calculate.    ");
                stream.WriteLine(@"        if ((parseInt($(window).height())*2)>(parseInt($(document).height()))) {");
                stream.WriteLine(@"            $('#back-to-top').hide();");
                stream.WriteLine(@"      } ");
                stream.WriteLine(@"      });");
                stream.WriteLine(@"      })(jQuery);");
                stream.WriteLine(@"</script>");
                stream.WriteLine(@"<!-- BACK TO TOP BUTTON -->");

                stream.WriteLine(@"<?php include($_SERVER[""DOCUMENT_ROOT""].""/include/footer.tpl""); ?>");
                stream.WriteLine(@"</div>");
                stream.WriteLine(@"</body>");
                stream.WriteLine(@"</html>");
            }
        }

        /// <summary>
        /// Walks only the first child at each level, appending the item's Key and a slash to the
        /// path. A root "/" and item Key "dev" with value "Dev", whose one child has Key "tools"
        /// and value "Tools", give links to /dev/ and /dev/tools/, and FLastTitle becomes "Tools".
        /// Keys and values are inserted into the markup unchanged.
        /// </summary>
        static string BuildIndexString(string root, MetaTextLine item) {
            var myroot = root + item.Key + "/";
            // A node without children ends the recursion and supplies the page title.
            if (item.Nodes.Count == 0) {
                FLastTitle = item.KeyValue;
                return (" &raquo; <a href=\"" + myroot + "\">" + item.KeyValue + "</a>");
            }
            return (" &raquo; <a href=\"" + myroot + "\">" + item.KeyValue + "</a>" + BuildIndexString(myroot,item.Nodes[0]));
        }
    }
}
