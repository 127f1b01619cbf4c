namespace priteVex.My
{
    // The VB "My" template classes behind MyProject.Application and MyProject.Computer.
    internal class MyApplication : global::Microsoft.VisualBasic.ApplicationServices.ApplicationBase { }

    internal class MyComputer : global::Microsoft.VisualBasic.Devices.Computer { }
}
