/*
 * Declares a handler delegate that receives a sender and MyTrainingEventArgs.
 */
namespace Basics
{
	public delegate void TrainingEventhandler(object sender,MyTrainingEventArgs e);
}
