/*
 * Starts the shared program flow with the Navision370 import program and the command-line
 * arguments, and supplies the 370b provider for connections.
 */
using System;

using Selletec.ErpLink.ErpLinkWS;



namespace Selletec.ErpLink.Navision.v370b

{

    public class Program : NavisionProgram

    {

        [STAThread]

        private static void Main(string[] args)

        {

            new Program().Start(ImportProgram.Navision370, args);

        }



        protected override NavisionProvider GetNavisionProvider(NavisionConnectionSettings settings)

        {

            return new NavisionProvider370b(settings);

        }

    }

}
