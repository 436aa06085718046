/*
 * Stores a source address and two ArrayLists, one created empty, one left null.
 */
using System.Collections;
using System.Windows.Forms;

namespace TaoPennyBank
{
    class ZYWebBrowser
    {
        private string zy_source_url = "http://blog.example/s/article.html";
        private ArrayList zy_tao_urlList;
        private ArrayList zy_HtmlElementList = new ArrayList();
    }
}
